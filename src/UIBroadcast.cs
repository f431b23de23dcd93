/*
 * Runs a scrolling broadcast ticker. Every tenth frame, and after each scroll ends, TryPlayNext
 * dequeues a message from the lobby manager. It drops the message unless it starts with '0' or the
 * current game id, strips that prefix, and applies game-specific filters. Play scrolls the text
 * leftward at 60 units per second for three passes, then chains the next message or hides the
 * root. The game id defaults to the active scene's name.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UIBroadcast : MonoBehaviour
{
    [SerializeField]
    private GameObject showRoot;

    [SerializeField]
    private Text mValueText;
   

    /// <summary>
    /// Set from dequeue until the third scroll pass ends. While it is set, TryPlayNext won't start
    /// another message.
    /// </summary>
    private bool bPlaying;

    public string mCurGameId = "-1";

    /// <summary>
    /// Runs only for game "7". A remaining prefix of "24", "36" or "50" must match the current
    /// table type, "00" passes for any table, and anything else is rejected. The two-character
    /// prefix is then removed, so "36Hi" at a T36 table becomes "Hi".
    /// </summary>
    private bool FilterTableType(ref string message)
    {
        bool returnValue = true;

        if (mCurGameId.Equals("7"))
        {
            if(message.StartsWith("24"))
            {
                if(Game7.UIGame7Root.Instance.CurTableType != Game7.enTableType.T24)
                {
                    message = null;
                    returnValue = false;
                }
            }
            else if(message.StartsWith("36"))
            {
                if (Game7.UIGame7Root.Instance.CurTableType != Game7.enTableType.T36)
                {
                    message = null;
                    returnValue = false;
                }
            }
            else if(message.StartsWith("50"))
            {
                if (Game7.UIGame7Root.Instance.CurTableType != Game7.enTableType.T50)
                {
                    message = null;
                    returnValue = false;
                }
            }
            else if(message.StartsWith("00"))
            {
                returnValue = true;
            }
            else
            {
                message =  null;

                returnValue = false;
            }
            if (message != null)
            {
                message = message.Remove(0,2);
            }
        }

        return returnValue;
    }

    public void Play(string message)
    {
        showRoot.SetActive(true);

        // Only the text before the first '^' is shown. For game "6" the second part names a
        // jackpot sound.
        string[] data = message.Split('^');
        message = data[0];

        mValueText.text = message;

        // The text starts at x 480 and must travel until it has fully left view. For example, a
        // width of 600 gives 600 + 432 + 100 = 1132 units, or about 18.9 seconds per pass.
        float totalDis = mValueText.preferredWidth + (480 - 48) + 100;
        float totalTime = totalDis*1f / 60f;

        Debug.LogError("fTotalWidth:" + mValueText.preferredWidth);
        
        mValueText.rectTransform.localPosition = new Vector3(480,mValueText.rectTransform.localPosition.y,mValueText.rectTransform.localPosition.z);
        mValueText.rectTransform.DOLocalMoveX(480 - totalDis, totalTime).SetEase(Ease.Linear).SetLoops(3).OnComplete(()=>{
            bPlaying = false;
            if(!TryPlayNext())
            {
                showRoot.SetActive(false);
            }
        });

        if (mCurGameId.CompareTo("6") == 0 && data.Length >= 2)
        {
            if (UIGame6Root.GetInstance() != null)
            {
                UIGame6Root.GetInstance().PlayJackpotSoundByName(data[1]);
            }
        }
        else if (mCurGameId.CompareTo("30") == 0)
        {
            if (UIGame30Root.GetInstance() != null)
            {
                UIGame30Root.GetInstance().ShowOnlineJackpot(RenteZo<LobbyManager>.GetInstance().GetBroadcastJackpot());
            }
            RenteZo<LobbyManager>.GetInstance().SetBroadcastJackpot(0);
        }
    }


    private void Start()
    {
        if (mCurGameId == "-1")
        {
            mCurGameId = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        }
    }

    /// <summary>
    /// For game "17", "a^b" sends a to the game root's ShowMessage and leaves b for the ticker. A
    /// message without '^' is left unchanged.
    /// </summary>
    private bool HandleGame17Message(ref string message)
    {
        bool returnValue = true;
        if (mCurGameId.Equals("17"))
        {
            string[] data = message.Split('^');
            if (data.Length > 1)
            {
                if (Evrolia.UIGame17Root.Instance() != null)
                {
                    Evrolia.UIGame17Root.Instance().ShowMessage(data[0]);
                }
                message = data[1];
            }
            else
            {
                message = data[0];
            }
        }
        return returnValue;
    }


    private bool TryPlayNext()
    {
        if (RenteZo<LobbyManager>.GetInstance().GetBroadcastQueue().Count > 0 && !bPlaying)
        {
            string message = RenteZo<LobbyManager>.GetInstance().GetBroadcastQueue().Dequeue();
            if (string.IsNullOrEmpty(message))
            {
                return false;
            }
            // A message for another game is consumed and dropped. A leading '0' passes regardless
            // of the game id.
            if(message[0] != '0' && !message.StartsWith(mCurGameId))
            {
                message = null;
                return false;
            }
            // Removes as many characters as the game id has. With id "7", the message "736Hi"
            // becomes "36Hi" before the table filter runs.
            message = message.Remove(0, mCurGameId.Length);
            if (!FilterTableType(ref message))
            {
                return false;
            }
            if (!HandleGame17Message(ref message))
            {
                return false;
            }
            bPlaying = true;
            Play(message);
            return true;
        }
        return false;
    }
    private void OnDestroy()
    {
        mValueText = null;
    }
    public void cbq(string message)
    {

    }

    private void Update ()
    {
        if (UnityEngine.Time.frameCount % 10 == 0)
        {
            TryPlayNext();
        }
    }
}
