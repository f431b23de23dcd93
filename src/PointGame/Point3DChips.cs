/*
 * Keeps a chip amount for one table spot and shows it as 3D heaps of chip meshes, plus an optional
 * UI label, and animates chips flying off to target points. Every amount change goes through
 * setChipsDirty, which asks the Point3DController for per-heap meshes and lets
 * CreateChipsIsNecessary grow, reuse or hide MeshFilter objects. A cached per-chip position list
 * is shared by the resting stack and the flying copies. Play and AddChipsWithPlay first lower the
 * stored total, then run the FlyProcess coroutine, which builds temporary flying chips, tweens
 * them and ends in FlyOver, where those chips are destroyed and the pending callback fires. Init
 * must run before any other member, since it creates the lists and takes the controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    internal sealed class Point3DChips : MonoBehaviour
    {
        /// <summary>
        /// Flight timing in seconds: FlyProcess waits _flyCacheTime before building the flying
        /// chips, each chip's move lasts _flyTime2, and chip start times within one heap are spread
        /// across _flyDelay.
        /// </summary>
        private float        _flyCacheTime = 0.1f;
        private float        _flyTime1     = 0.3f;
        private float        _flyTime2     = 0.5f;
        private float        _flyDelay     = 0.2f;
           [SerializeField]
           private bool m_IsNeedMessy = false;
           [SerializeField]
           private Vector3 m_HeapClipValue = new Vector3(-0.17f, 0, 0);
           [SerializeField]
           private GameObject m_ChipsPrefab;
           [SerializeField]
           private Vector3 m_CollectOffset;
           [SerializeField]
           private TextMesh m_CheckAndFoldShowText = null;
           [SerializeField]
           private Text m_UIChipsText = null;
           [SerializeField]
           private GameObject m_UIChipsRootGo = null;

        /// <summary>
        /// Amount the resting stack represents; Play and AddChipsWithPlay lower it before the
        /// flight starts, so the coroutine is handed the amount that leaves as an argument.
        /// </summary>
        private long                         _curTotalChipsCount;
        private long[]                       _chipsValAry;
        private int                          _topGoIndex;
        private Point3DController             _3DCtr;
        /// <summary>
        /// Resting chip objects per heap, reused across amount changes; Init seeds heap 0 with the
        /// MeshFilters already under this object.
        /// </summary>
        private List<List<MeshFilter>>       _chipsGoLst;
        /// <summary>
        /// Temporary chip objects that exist only while a flight runs and are destroyed by
        /// ClearFlyChips.
        /// </summary>
        private List<List<MeshFilter>>       _chipsGoForFlyLst;
        /// <summary>
        /// Cached local position per heap and chip, kept so chips that stay keep their spot; also
        /// read when the flying copies are built, so those start where the resting chips sat.
        /// </summary>
        private List<List<Vector3>>          _chipsPstLst;
        private Vector3[]                    _flyTargetPst;
        private Coroutine                    _flyCor;
        private List<Tweener>                _flyTweenerLst;
        /// <summary>
        /// Receives true when a started flight ends or is replaced by a newer one, and false when
        /// no flight runs.
        /// </summary>
        internal delegate void callback(bool flag);
        /// <summary>
        /// Callback of the flight in progress, if any.
        /// </summary>
        callback _callback = null;
        /// <summary>
        /// Redraws the stack for amount v. The UI root is hidden at zero and otherwise shows the
        /// formatted amount, then the controller splits v into per-heap meshes. A non-positive chip
        /// count hides every resting chip and drops the position cache, so the next non-empty stack
        /// gets fresh positions.
        /// </summary>
        void setChipsDirty(long v) {
            if (m_UIChipsText != null && m_UIChipsRootGo != null) {
                if(v == 0) {
                    m_UIChipsRootGo.SetActive(false);
                }
                else {
                    m_UIChipsRootGo.SetActive(true);  
                    m_UIChipsText.text = NumberFormatter.Format(v);
                }
            }

            Mesh[][] meshAry = null;
            int chipsCount = _3DCtr.FindMeshAry(v, out _chipsValAry, out meshAry);
            if(chipsCount <= 0) {     
                _chipsGoLst.ForEach(delegate (List<MeshFilter> matMeshLst ) {
                    matMeshLst.ForEach(ClearChips);
                });
                _chipsPstLst.Clear();
                _topGoIndex = -1;                         
            }
            else {
                CreateChipsIsNecessary(meshAry, _chipsGoLst);
                // The last heap's index, e.g. 2 for three heaps, or -1 when nothing is shown.
                _topGoIndex = meshAry.Length - 1;               
            }           
        }

        /// <summary>
        /// Sends the whole stored amount away. With nothing stored it only resets and reports
        /// false. Otherwise the total is zeroed first; with isClear a flight of the cached amount
        /// starts, and an earlier pending callback is told true before being replaced. Without
        /// isClear the stack is just emptied and cfback gets false at once.
        /// </summary>
        internal void Play(bool isClear, Vector3[] flyTargetPstAry, callback cfback) {
            if(_curTotalChipsCount <= 0) {
                SetActionTag(PokerOperationType.NONE);
                Clear();
                if(cfback != null) {
                    cfback(false);
                }
                return;
            }            
            _flyTargetPst = flyTargetPstAry;

            long cacheTotalChips = _curTotalChipsCount;
            _curTotalChipsCount = 0;

            if(isClear) {
                if(_callback != null) {
                    _callback(true);
                }
                _callback = cfback;
                // Stopping the old coroutine leaves its chips and tweens alive; the new FlyProcess
                // clears them before building its own.
                if(_flyCor != null) {
                    StopCoroutine(_flyCor);
                }
                _flyCor = StartCoroutine(FlyProcess(cacheTotalChips));
            }
            else {
                setChipsDirty(0);
                if(cfback != null) {
                    cfback(false);
                }
            }
        }
        /// <summary>
        /// Ends a flight at once, finished or not: kills tweens, destroys flying chips, redraws the
        /// resting stack from the current total and fires the pending callback once with true.
        /// </summary>
        internal void FlyOver() {
            if(_flyCor != null) {
                StopCoroutine(_flyCor);
                _flyCor = null;
            }
            //动画结束销毁筹码
            ClearFlyTweener();
            ClearFlyChips();
            setChipsDirty(_curTotalChipsCount);
            if(_callback != null) {
                _callback(true);
                _callback = null;
            }
        }

        /// <summary>
        /// Per-chip step up a heap. With m_IsNeedMessy, x and y are each scaled by a random factor
        /// in [-factor, factor], so an offset of (0.02, 0.01, 0) can give any x in [-0.02, 0.02];
        /// otherwise the offset is returned as set.
        /// </summary>
        Vector3 GetClipOffset(float factor = 1) {
            Vector3 clipOffset = m_CollectOffset;
            if (m_IsNeedMessy) {
                clipOffset.x *= UnityEngine.Random.Range(-factor, factor);
                clipOffset.y *= UnityEngine.Random.Range(-factor, factor);
            }
            return clipOffset;
        }

        IEnumerator FlyProcess(long cacheTotalChips) {
            ClearFlyChips();
            ClearFlyTweener();

            yield return new WaitForSeconds(_flyCacheTime);

            GameObject go = null;
            long[] cacheValAry = null;
            Mesh[][] cacheMeshAry = null;
            // The flying chips are built for the amount that leaves and reuse the cached
            // positions, so they appear where the resting chips were.
            int cacheChipsCount = _3DCtr.FindMeshAry(cacheTotalChips, out cacheValAry, out cacheMeshAry);
            CreateChipsIsNecessary(cacheMeshAry, _chipsGoForFlyLst);
            // Redraw the resting stack for what stays: zero after Play, the remainder after
            // AddChipsWithPlay.
            setChipsDirty(_curTotalChipsCount);
            if(_chipsGoForFlyLst.Count > 0) {
                Vector3 offst = _chipsGoLst[0][0].transform.InverseTransformPoint(m_CollectOffset); 
                float delay = 0;               
                // Heap i flies to _flyTargetPst[i], so the target array needs at least one entry
                // per heap of the leaving amount.
                for(int i = 0; i < _chipsGoForFlyLst.Count; i++) {
                   // Start times within a heap are spread over _flyDelay: with 4 chips and the
                   // default 0.2 s the step is 0.05 s, so the last chip starts at 0.15 s.
                   delay = _flyDelay / _chipsGoForFlyLst[i].Count;
                   // Reversing puts the highest chip first, so the heap empties from the top.
                   _chipsGoForFlyLst[i].Reverse();
                   for(int j = 0; j < _chipsGoForFlyLst[i].Count; j ++) {
                       go = _chipsGoForFlyLst[i][j].gameObject;
                       _flyTweenerLst.Add(MoveToTarPstAc(go, _flyTargetPst[i], _flyTime2, (delay * j)));
                   }
                }

                // Waiting _flyTime2 + _flyDelay covers the last chip, whose delay is always below
                // _flyDelay.
                yield return new WaitForSeconds(_flyTime2 + _flyDelay);
            }

            //动画结束销毁筹码
            if(_callback != null) {
                _callback(true);
                _callback = null;
            }
            FlyOver();          
        }
        /// <summary>
        /// Flying chips are destroyed, unlike resting chips, which are only deactivated for reuse.
        /// </summary>
        void ClearFlyChips() {
            if(_chipsGoForFlyLst.Count > 0)  {
                for(int i = 0; i < _chipsGoForFlyLst.Count; i ++) {
                    for(int j = 0; j < _chipsGoForFlyLst[i].Count; j ++) {
                        Destroy(_chipsGoForFlyLst[i][j].gameObject);
                    }
                }
                _chipsGoForFlyLst.Clear();
            }
        }
        void ClearFlyTweener() {
            _flyTweenerLst.ForEach( delegate(Tweener post){
                post.Kill();
            } );
            _flyTweenerLst.Clear();
        }
        /// <summary>
        /// Moves to a world position with an accelerating ease; the tween is returned so
        /// ClearFlyTweener can kill it.
        /// </summary>
        Tweener MoveToTarPstAc(GameObject go, Vector3 tarPst, float flyTime, float delay = 0) {

            var easeType = Ease.InQuad;
            Tweener tweenerAc = go.transform.DOMove(tarPst, flyTime).SetEase(easeType).SetDelay(delay); 
            return tweenerAc;
        }

        /// <summary>
        /// Full reset: ends any flight, zeroes the total, blanks the action text and discards
        /// cached positions so the next stack is laid out anew.
        /// </summary>
        internal void Clear() {
            FlyOver();

            
            _curTotalChipsCount = 0;
            _topGoIndex = 0;
            if(m_CheckAndFoldShowText != null) {
                m_CheckAndFoldShowText.text = string.Empty;
            }
            _chipsPstLst = new List<List<Vector3>>();
            setChipsDirty(0);
            
        }

        /// <summary>
        /// Clones the chip prefab beside it with a reset local transform; the prefab needs a
        /// MeshFilter for the result to be usable.
        /// </summary>
        MeshFilter CreateChipsPreAc() {
            GameObject go = Instantiate(m_ChipsPrefab, m_ChipsPrefab.transform.parent);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.Euler(Vector3.zero);
            go.transform.localScale = Vector3.one;
            return go.GetComponent<MeshFilter>();
        }

        /// <summary>
        /// Fits a list of chip objects to the mesh layout. Heaps past the layout are hidden, and
        /// each heap gets new chips if it is short and hides extras if it is long. Nothing is
        /// destroyed here.
        /// </summary>
        void CreateChipsIsNecessary(Mesh[][] matMeshAry, List<List<MeshFilter>> matMeshLst) {
            if(matMeshAry == null) {
                return;
            }

            if(matMeshLst == null) {
                matMeshLst = new List<List<MeshFilter>>();
            }
            for(int i = matMeshAry.Length; i < matMeshLst.Count; i ++) {
                matMeshLst[i].ForEach(ClearChips);
            }
            for(int i = 0; i < matMeshAry.Length; i ++) {

                //3、生成筹码第一级
                if(matMeshLst.Count <= i) {
                    matMeshLst.Add(new List<MeshFilter>());
                }
                //4、满足需求生成 --- 大于
                if(matMeshAry[i].Length > matMeshLst[i].Count) {
                    for(int j = matMeshLst[i].Count; j < matMeshAry[i].Length; j++) {
                        matMeshLst[i].Add(CreateChipsPreAc());
                    }
                } 
                //5、满足需求生成 --- 小于
                else {
                    for(int j = matMeshAry[i].Length; j < matMeshLst[i].Count; j ++) {
                        if(matMeshLst[i][j] != null) {
                            matMeshLst[i][j].gameObject.SetActive(false);
                        }
                    }
                }

                // The shared position cache is trimmed to the new heap size, so removed chips lose
                // their spots.
                if(_chipsPstLst.Count <= i) {
                    _chipsPstLst.Add(new List<Vector3>());
                }
                else {
                    if(_chipsPstLst[i].Count > matMeshAry[i].Length) {
                        _chipsPstLst[i].RemoveRange(matMeshAry[i].Length, _chipsPstLst[i].Count - matMeshAry[i].Length);                      
                    }
                }
                for(int j = 0; j < matMeshAry[i].Length; j ++) {
                    if(_chipsPstLst[i].Count <= j) {
                        // A new chip goes j steps up its heap, and heap i sits i heap offsets
                        // over. With the default heap offset and a collect offset of (0, 0.01, 0),
                        // chip 2 of heap 1 lands at (-0.17, 0.02, 0).
                        matMeshLst[i][j].transform.localPosition = GetClipOffset() * j + m_HeapClipValue * i;
                        _chipsPstLst[i].Add(matMeshLst[i][j].transform.localPosition);
                    }
                    else {
                        // A cached spot is reused, so a chip that stays neither moves nor gets a
                        // new random offset.
                        matMeshLst[i][j].transform.localPosition = _chipsPstLst[i][j];
                    }
                
                    matMeshLst[i][j].gameObject.SetActive(true);
                    matMeshLst[i][j].mesh = matMeshAry[i][j];
                    matMeshLst[i][j].name = i + "-" + j;              
                }
            }
        }

        /// <summary>
        /// Only FOLD and CHECK show a word; every other action blanks the label.
        /// </summary>
        void SetActionTag(PokerOperationType action) {
            if(m_CheckAndFoldShowText != null) {
                switch(action) {
                    case PokerOperationType.MIN_BLIND:
                    case PokerOperationType.BIG_BLIND:
                    m_CheckAndFoldShowText.text = string.Empty;
                        break;
                    case PokerOperationType.CALL:
                        m_CheckAndFoldShowText.text = string.Empty;
                        break;
                    case PokerOperationType.FOLD:
                        m_CheckAndFoldShowText.text = "FOLD";
                        break;
                    case PokerOperationType.CHECK:
                        m_CheckAndFoldShowText.text = "CHECK";
                        break;
                    case PokerOperationType.NONE:
                        m_CheckAndFoldShowText.text = string.Empty;
                        break;
                    case PokerOperationType.RIASE:
                        m_CheckAndFoldShowText.text = string.Empty;
                        break;
                    case PokerOperationType.ALLIN:
                        m_CheckAndFoldShowText.text = string.Empty;
                        break;
                    default:
                        m_CheckAndFoldShowText.text = string.Empty;
                        break;
                }
            }
        }
        /// <summary>
        /// Hides without destroying, so the object can be reused later.
        /// </summary>
        static void ClearChips(MeshFilter chips) {
            chips.gameObject.SetActive(false);
        }

        #region pub method
        /// <summary>
        /// Shows the stack and its UI root and blanks the action label; the UI root is turned on
        /// even for a zero amount until the next redraw.
        /// </summary>
        internal void Show() {
            gameObject.SetActive(true);
            if(m_UIChipsRootGo != null) {
                m_UIChipsRootGo.SetActive(true);
            }
            if(m_CheckAndFoldShowText != null) {
                m_CheckAndFoldShowText.text = string.Empty;
            }
        }

        internal void Hide() {
            gameObject.SetActive(false);
            if(m_UIChipsRootGo != null) {
                m_UIChipsRootGo.SetActive(false);
            }
            if(m_CheckAndFoldShowText != null) {
                m_CheckAndFoldShowText.text = string.Empty;
            }
        }

        /// <summary>
        /// World position of the first chip of the first heap; needs Init and at least one chip in
        /// heap 0.
        /// </summary>
        internal Vector3 GetChipsPos() {
           return _chipsGoLst[0][0].gameObject.transform.position;
        }
        /// <summary>
        /// Must run first: creates all lists, takes the controller and seeds heap 0 with the
        /// MeshFilters under this object, which GetComponentsInChildren returns only for active
        /// objects by default.
        /// </summary>
        internal void Init(Point3DController idTabloController) {
            _curTotalChipsCount = 0L;
            _topGoIndex = 0;
            _3DCtr = idTabloController;

            _chipsGoLst = new List<List<MeshFilter>>();
            _chipsGoForFlyLst = new List<List<MeshFilter>>();
            _chipsPstLst = new List<List<Vector3>>();
            _flyTweenerLst = new List<Tweener>();

            if(m_CheckAndFoldShowText != null) {
                m_CheckAndFoldShowText.text = string.Empty;
            }

                MeshFilter[] matMesh = gameObject.GetComponentsInChildren<MeshFilter>();
                _chipsGoLst.Add(new List<MeshFilter>(matMesh));
        }

        internal long GetTotalChips() {
            return _curTotalChipsCount;
        }

        /// <summary>
        /// Negative amounts are ignored; a positive one grows the stack and clears the action
        /// label.
        /// </summary>
        internal void AddChips(long addChipsCount) {
            if (addChipsCount < 0) {
                return;
            }
            _curTotalChipsCount += addChipsCount;
            setChipsDirty(_curTotalChipsCount);
            SetActionTag(PokerOperationType.NONE);
        }

        /// <summary>
        /// Sets the amount outright, with no sign check, and shows the label for the given action.
        /// </summary>
        internal void SetTotalChipsAndActType(PokerOperationType curActionType, long curTotalChips) {
            SetActionTag(curActionType);
            _curTotalChipsCount = curTotalChips;
            setChipsDirty(curTotalChips);
        }

        /// <summary>
        /// Gives one world target per heap, up to maxTarCount, for chips flying onto this stack.
        /// For each existing heap in order, up to the first empty one, the top chip is moved one
        /// step up, its world position is read and the move is undone, so the target is where the
        /// next chip would sit. Remaining slots use the first chip moved by i heap offsets, the
        /// base of a heap i that does not exist yet. Bad input or no chips yields a single zero
        /// vector.
        /// </summary>
        internal Vector3[] GetFlyTargetPosAry(int maxTarCount) {
            if (maxTarCount <= 0 || _chipsGoLst.Count <= 0 || _chipsGoLst[0].Count <= 0) {
                return new Vector3[] { Vector3.zero };
            }
            
            List<Vector3> tarPstLst = new List<Vector3>();
            int topChipsIndex = 0;
            Vector3 cacheOffset = Vector3.zero;
            Vector3 tarPst = Vector3.zero;
            for (int i = 0, maxLimit = Mathf.Min(maxTarCount, _chipsGoLst.Count); i < maxLimit; i ++) {
                if (_chipsGoLst[i].Count > 0) {
                    topChipsIndex = _chipsGoLst[i].Count - 1;
                    cacheOffset = _chipsGoLst[i][topChipsIndex].transform.localPosition;
                    // With messy offsets this step is random, so the target can differ from the
                    // spot a later chip gets.
                    _chipsGoLst[i][topChipsIndex].transform.localPosition += GetClipOffset();
                    tarPst = _chipsGoLst[i][topChipsIndex].transform.position;
                    tarPstLst.Add(tarPst);
                    _chipsGoLst[i][topChipsIndex].transform.localPosition = cacheOffset;
                }
                else {
                    break;
                }
            }
            // E.g. maxTarCount 3 with two heaps: slots 0 and 1 come from the heap tops, and slot 2
            // from the first chip shifted by twice the heap offset.
            if (tarPstLst.Count < maxTarCount) {
                for (int i = tarPstLst.Count; i < maxTarCount; i ++) {
                    cacheOffset = _chipsGoLst[0][0].transform.localPosition + m_HeapClipValue * i;
                    tarPst = _chipsGoLst[0][0].transform.parent.InverseTransformPoint(cacheOffset);
                    cacheOffset = _chipsGoLst[0][0].transform.localPosition;
                    _chipsGoLst[0][0].transform.localPosition += m_HeapClipValue * i;
                    tarPst = _chipsGoLst[0][0].transform.position;
                    tarPstLst.Add(tarPst);
                    _chipsGoLst[0][0].transform.localPosition = cacheOffset;
                }
            }
            return tarPstLst.ToArray();
        }

        /// <summary>
        /// curPlayerRealChips is the amount that stays, and the difference flies away. A remainder
        /// above the total or below zero is rejected with false. E.g. total 500 and remainder 200:
        /// 300 flies and the total becomes 200. The callback handling matches Play.
        /// </summary>
        internal bool AddChipsWithPlay(long curPlayerRealChips, bool isStartPlay, Vector3[] flyTargetPstAry, callback callbackFun) {

            long addChipsCount = _curTotalChipsCount - curPlayerRealChips;
            if(addChipsCount < 0 || addChipsCount > _curTotalChipsCount) {
                return false;
            }

            _curTotalChipsCount = curPlayerRealChips; 
            _flyTargetPst = flyTargetPstAry;  
            long[] matValAry = null;
            Mesh[][] meshAry = null;
            int chipsCount = _3DCtr.FindMeshAry(addChipsCount, out matValAry, out meshAry); 

            if(isStartPlay) {
                if(_callback != null) {
                    _callback(true);
                }
                _callback = callbackFun;                       
                if(_flyCor != null) {
                    StopCoroutine(_flyCor);
                }
                _flyCor = StartCoroutine(FlyProcess(addChipsCount));
            }                      
            else {
                setChipsDirty(_curTotalChipsCount);
                if(callbackFun != null) {
                    callbackFun(false);
                }
            } 
            
            return true;   
        } 
        
        #endregion
    }
}
