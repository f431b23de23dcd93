using System.Collections;
using UnityEngine;

namespace Game17New
{
    internal sealed partial class UIGame17NewRoot : MonoBehaviour
    {
        /// <summary>
        /// Switches both layouts together: Lianhua roots on, Mulite roots off, then the Mulite
        /// roots come back on after Game17NewDefine.RuleFrameDelay seconds.
        /// </summary>
        private IEnumerator EmptyRoutine()
        {
            if (this.m_FreeLianhuaRoot != (GameObject) null)
                this.m_FreeLianhuaRoot.SetActive(true);
            if (this.m_FreeLianhuaRootV != (GameObject) null)
                this.m_FreeLianhuaRootV.SetActive(true);
            if (this.m_FreeMuliteRoot != (GameObject) null)
                this.m_FreeMuliteRoot.SetActive(false);
            if (this.m_FreeMuliteRootV != (GameObject) null)
                this.m_FreeMuliteRootV.SetActive(false);
            if (this.m_FrameAniScp != null)
                this.m_FrameAniScp.playOnceFreezeIntertevalByLianhuaFrame(false);
            if (this.m_FrameAniScpV != null)
                this.m_FrameAniScpV.playOnceFreezeIntertevalByLianhuaFrame(false);
            this.m_FreeMuliteRoot.SetActive(false);
            if (this.m_FreeMuliteRootV != (GameObject) null)
                this.m_FreeMuliteRootV.SetActive(false);
            yield return (object) new WaitForSeconds(Game17NewDefine.RuleFrameDelay);
            this.m_FreeMuliteRoot.SetActive(true);
            if (this.m_FreeMuliteRootV != (GameObject) null)
                this.m_FreeMuliteRootV.SetActive(true);
        }

        /// <summary>
        /// Calls PlayLianhuaShow on each frame animation script half a second after the routine starts; a null
        /// script is skipped.
        /// </summary>
        private IEnumerator FrameAnimDelayEnumerator()
        {
            yield return (object) new WaitForSeconds(0.5f);
            if (this.m_FrameAniScp != null)
                this.m_FrameAniScp.PlayLianhuaShow();
            if (this.m_FrameAniScpV != null)
                this.m_FrameAniScpV.PlayLianhuaShow();
        }
    }
}
