/*
 * Lets the player peek at two cards by pressing on mRoot and dragging upward. The upward distance
 * becomes a 0..1 progress that poses the paused "checkCard" animation and slightly enlarges and
 * lowers the root. On release, a press shorter than 0.5 s closes the page at once. Otherwise
 * Update either rewinds the pose to 0 or, if progress passed one half, plays it forward and then
 * closes. ShowCards sets the card textures and a millisecond deadline, after which Update closes
 * the page whatever the gesture state.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UICheckCardPage : MonoBehaviour
{

    public const float CLOSE_PAGE_SHOW_NORMALIZEDTIME = 0.5f;

    [SerializeField]
    private Animator ani;

    [SerializeField]
    private GameObject mRoot;

    [SerializeField]
    private Vector2 mTouchPoint;

    [SerializeField]
    private Material mCard1;


    [SerializeField]
    private Material mCard2;


    /// <summary>
    /// Caps how far into the checkCard clip a gesture can drive it: progress 1 plays normalized
    /// time 0.75, so the last quarter of the clip is never reached here.
    /// </summary>
    public const float OPEN_A = 0.75f;

    /// <summary>
    /// Drag progress in 0..1, written by the drag handlers and read by Update to animate after
    /// release.
    /// </summary>
    private float mMoveNormalizedTime = 0;

    /// <summary>
    /// Set by a release past half progress; every pointer handler then returns early until
    /// ShowCards clears it.
    /// </summary>
    private bool isWillClosePage = false;

    private float mTouchTime;

    /// <summary>
    /// Release timestamp, or -1 while the finger is down or before any release; Update animates
    /// only while it is positive.
    /// </summary>
    private float mStopSeeTime = -1;

    private Vector3 mStartLocalPosition;

    private Vector3 mStartLocalScale;

    private float mRootHeight;

    /// <summary>
    /// Absolute realtimeSinceStartup deadline; it starts at 0, so Update sends the close event each
    /// frame until ShowCards sets a future time.
    /// </summary>
    private float mCloseTime;


    public void OnDrag( PointerEventData a )
    {
        if ( isWillClosePage )
        {
            return;
        }

        Vector2 vecword = new Vector2( 0, 0 );
        // Maps the screen point into this page's local rect space, using the camera of a Canvas on
        // the same GameObject; if the mapping fails the drag is ignored.
        if ( RectTransformUtility.ScreenPointToLocalPointInRectangle( gameObject.GetComponent<RectTransform>( ), new Vector2( a.position.x, a.position.y ), gameObject.GetComponent<Canvas>( ).worldCamera, out vecword ) )
        {
        }
        else
        {
            Debug.LogError( "Can not Get Screen point to Ugui point!!!vecword=" + vecword );
            return;
        }

        // Progress is upward travel from the press point over 300 units, clamped to 0..1: a press
        // at y=100 dragged to y=250 gives 150/300 = 0.5.
        float mMoveDistance = vecword.y - mTouchPoint.y;
        if ( mMoveDistance < 0 )
        {
            mMoveNormalizedTime = 0;
        }
        else
            if ( mMoveDistance > 300 )
            {
                mMoveNormalizedTime = 1;
            }
            else
            {
                mMoveNormalizedTime = ( mMoveDistance / 300 );
            }
        // Clearing the release time keeps Update from animating while the finger is still
        // dragging.
        mStopSeeTime = -1;
        mRoot.transform.localScale = new Vector3( mStartLocalScale.x + mMoveNormalizedTime / 10, mStartLocalScale.y + mMoveNormalizedTime / 10, mStartLocalScale.z + mMoveNormalizedTime / 10 );
        // Lowers the root by half the added height: with progress 0.5, start scale 1 and
        // mRootHeight 2020.56, y drops by 2020.56 * 0.05 / 2 ≈ 50.5.
        mRoot.transform.localPosition = new Vector3( mRoot.transform.localPosition.x, mStartLocalPosition.y - mRootHeight * ( ( mMoveNormalizedTime / 10 ) / mStartLocalScale.y / 2 ), mRoot.transform.localPosition.z );
        // Animator speed is 0 from Start, so Play only poses the clip at progress * 0.75.
        ani.Play( "checkCard", 0, mMoveNormalizedTime * OPEN_A );
    }

    void Update( )
    {
        // The timeout set by ShowCards takes precedence over any gesture state.
        if ( Time.realtimeSinceStartup > mCloseTime )
        {
            PageEvents.Execute( PageEvents.GetClosePageEvent( ) );
            return;
        }


        if ( mStopSeeTime > 0 )
        {
            //stop move
            float t = Time.realtimeSinceStartup - mStopSeeTime;
            float movePace = 0;
            if ( isWillClosePage )
            {
                // Closing path: the pose advances one unit per second from the release value,
                // holds at 1, and the page closes once the sum passes 1.5; from 0.6 the pose is
                // full at 0.4 s and the page closes at 0.9 s.
                movePace = ( t + mMoveNormalizedTime );
                if ( movePace > 1.5f )
                {
                    PageEvents.Execute( PageEvents.GetClosePageEvent( ) );
                    return;
                }
                if ( movePace > 1 )
                {
                    movePace = 1;
                }

            }
            else
            {
                // The pose rewinds at one unit per second and stops at 0; from 0.4 it is back at 0
                // after 0.4 s. mMoveNormalizedTime itself is left unchanged.
                movePace = ( mMoveNormalizedTime - t );
                if ( movePace < 0 )
                {
                    movePace = 0;
                }
            }

            ani.Play( "checkCard", 0, movePace * OPEN_A );
        }
    }



    public void ShowCards( int[] cards, int showTime )
    {
        // showTime is in milliseconds, so 5000 puts the deadline 5 s from now; cards needs at
        // least two entries.
        mCloseTime = Time.realtimeSinceStartup + ( ( float )showTime ) / 1000;
        mCard1.mainTexture = OpenTextureManager.GetCardTexture( cards[0] );
        mCard2.mainTexture = OpenTextureManager.GetCardTexture( cards[1] );
        // Resets the release state so a reused page starts idle and accepts input again.
        mStopSeeTime = -1;
        isWillClosePage = false;
        PageEvents.Execute( PageEvents.OpenCheckCardPage );
    }



    void Start( )
    {
        mStartLocalPosition = mRoot.transform.localPosition;
        mStartLocalScale = mRoot.transform.localScale;
        mMoveNormalizedTime = 0;
        // Freezing the animator lets the gesture code pick poses directly through Play.
        ani.speed = 0;
        ani.Play( "checkCard", 0, mMoveNormalizedTime );
        Debug.LogError( "width:" + Screen.width + ":" + Screen.height );
        // Derived from the screen aspect: a 1080 wide, 1920 tall screen gives 1920/1080 * 1136 + 1
        // ≈ 2020.56, which the drag uses for its position offset.
        mRootHeight = ( ( float )Screen.height ) / ( ( float )Screen.width ) * 1136 + 1;
        // Pointer callbacks on mRoot's ButtonPointerDown drive this page, so mRoot must carry that
        // component.
        mRoot.GetComponent<ButtonPointerDown>( ).onDrag = this.OnDrag;
        mRoot.GetComponent<ButtonPointerDown>( ).onPointDown = this.onPointDown;
        mRoot.GetComponent<ButtonPointerDown>( ).onPointUp = this.onPointUp;
    }

    public void onPointDown( PointerEventData a )
    {
        if ( isWillClosePage )
        {
            return;
        }
        Vector2 vecword = new Vector2( 0, 0 );
        if ( RectTransformUtility.ScreenPointToLocalPointInRectangle( gameObject.GetComponent<RectTransform>( ), new Vector2( a.position.x, a.position.y ), gameObject.GetComponent<Canvas>( ).worldCamera, out vecword ) )
        {
        }
        else
        {
            Debug.LogError( "Can not Get Screen point to Ugui point!!!vecword=" + vecword );
            return;
        }
        Debug.LogError( "toucDown:" + vecword );
        // The press time feeds the tap test in onPointUp, and clearing the release time halts any
        // rewind or close animation already running.
        mTouchTime = Time.realtimeSinceStartup;
        mStopSeeTime = -1;
        mTouchPoint = vecword;
    }

    public void onPointUp( PointerEventData a )
    {
        if ( isWillClosePage )
        {
            return;
        }
        // Any release within 0.5 s of the press closes the page at once, however far the finger
        // moved.
        if ( mTouchTime + 0.5f > Time.realtimeSinceStartup )
        {
            PageEvents.Execute( PageEvents.GetClosePageEvent( ) );
            return;
        }
        mStopSeeTime = Time.realtimeSinceStartup;
        // Past half progress the release commits to closing; otherwise Update rewinds the pose.
        if ( mMoveNormalizedTime > 0.5f )
        {
            isWillClosePage = true;
        }
        Debug.LogError( "mMoveNormalizedTime:" + mMoveNormalizedTime );
    }

    /// <summary>
    /// Repeats Start's initialisation and takes the root's current position and scale as the new
    /// baseline.
    /// </summary>
    private void SetupPage( )
    {
        mStartLocalPosition = mRoot.transform.localPosition;
        mStartLocalScale = mRoot.transform.localScale;
        mMoveNormalizedTime = 0;
        ani.speed = 0;
        ani.Play( "checkCard", 0, mMoveNormalizedTime );
        Debug.LogError( "width:" + Screen.width + ":" + Screen.height );
        mRootHeight = ( ( float )Screen.height ) / ( ( float )Screen.width ) * 1136 + 1;
        mRoot.GetComponent<ButtonPointerDown>( ).onDrag = this.OnDrag;
        mRoot.GetComponent<ButtonPointerDown>( ).onPointDown = this.onPointDown;
        mRoot.GetComponent<ButtonPointerDown>( ).onPointUp = this.onPointUp;
    }
    /// <summary>
    /// Drag handler with the same 300-unit mapping as OnDrag, writing the same shared state.
    /// </summary>
    public void OnCardDrag( PointerEventData eventData )
    {
        if ( isWillClosePage )
        {
            return;
        }

        Vector2 vecword = new Vector2( 0, 0 );
        if ( RectTransformUtility.ScreenPointToLocalPointInRectangle( gameObject.GetComponent<RectTransform>( ), new Vector2( eventData.position.x, eventData.position.y ), gameObject.GetComponent<Canvas>( ).worldCamera, out vecword ) )
        {
        }
        else
        {
            Debug.LogError( "Can not Get Screen point to Ugui point!!!vecword=" + vecword );
            return;
        }

        float mMoveDistance = vecword.y - mTouchPoint.y;
        if ( mMoveDistance < 0 )
        {
            mMoveNormalizedTime = 0;
        }
        else
            if ( mMoveDistance > 300 )
            {
                mMoveNormalizedTime = 1;
            }
            else
            {
                mMoveNormalizedTime = ( mMoveDistance / 300 );
            }
        mStopSeeTime = -1;
        mRoot.transform.localScale = new Vector3( mStartLocalScale.x + mMoveNormalizedTime / 10, mStartLocalScale.y + mMoveNormalizedTime / 10, mStartLocalScale.z + mMoveNormalizedTime / 10 );
        mRoot.transform.localPosition = new Vector3( mRoot.transform.localPosition.x, mStartLocalPosition.y - mRootHeight * ( ( mMoveNormalizedTime / 10 ) / mStartLocalScale.y / 2 ), mRoot.transform.localPosition.z );
        ani.Play( "checkCard", 0, mMoveNormalizedTime * OPEN_A );
    }
    /// <summary>
    /// Same timeout and release animation as Update; it has an effect only when called every frame.
    /// </summary>
    private void UpdateCardPeek( )
    {
        if ( Time.realtimeSinceStartup > mCloseTime )
        {
            PageEvents.Execute( PageEvents.GetClosePageEvent( ) );
            return;
        }


        if ( mStopSeeTime > 0 )
        {
            //stop move
            float t = Time.realtimeSinceStartup - mStopSeeTime;
            float movePace = 0;
            if ( isWillClosePage )
            {
                movePace = ( t + mMoveNormalizedTime );
                if ( movePace > 1.5f )
                {
                    PageEvents.Execute( PageEvents.GetClosePageEvent( ) );
                    return;
                }
                if ( movePace > 1 )
                {
                    movePace = 1;
                }

            }
            else
            {
                movePace = ( mMoveNormalizedTime - t );
                if ( movePace < 0 )
                {
                    movePace = 0;
                }
            }

            ani.Play( "checkCard", 0, movePace * OPEN_A );
        }
    }
    /// <summary>
    /// Same as ShowCards: a millisecond duration, two card ids and a reset of the release state.
    /// </summary>
    public void ShowCheckCards( int[] cards, int showTime )
    {
        mCloseTime = Time.realtimeSinceStartup + ( ( float )showTime ) / 1000;
        mCard1.mainTexture = OpenTextureManager.GetCardTexture( cards[0] );
        mCard2.mainTexture = OpenTextureManager.GetCardTexture( cards[1] );
        mStopSeeTime = -1;
        isWillClosePage = false;
        PageEvents.Execute( PageEvents.OpenCheckCardPage );
    }
    /// <summary>
    /// Press handler that matches onPointDown.
    /// </summary>
    public void OnCardPointDown( PointerEventData eventData )
    {
        if ( isWillClosePage )
        {
            return;
        }
        Vector2 vecword = new Vector2( 0, 0 );
        if ( RectTransformUtility.ScreenPointToLocalPointInRectangle( gameObject.GetComponent<RectTransform>( ), new Vector2( eventData.position.x, eventData.position.y ), gameObject.GetComponent<Canvas>( ).worldCamera, out vecword ) )
        {
        }
        else
        {
            Debug.LogError( "Can not Get Screen point to Ugui point!!!vecword=" + vecword );
            return;
        }
        Debug.LogError( "toucDown:" + vecword );
        mTouchTime = Time.realtimeSinceStartup;
        mStopSeeTime = -1;
        mTouchPoint = vecword;
    }
    /// <summary>
    /// Release handler that matches onPointUp: a 0.5 s tap closes the page, otherwise a release
    /// past half progress commits to closing.
    /// </summary>
    public void OnCardPointUp( PointerEventData eventData )
    {
        if ( isWillClosePage )
        {
            return;
        }
        if ( mTouchTime + 0.5f > Time.realtimeSinceStartup )
        {
            PageEvents.Execute( PageEvents.GetClosePageEvent( ) );
            return;
        }
        mStopSeeTime = Time.realtimeSinceStartup;
        if ( mMoveNormalizedTime > 0.5f )
        {
            isWillClosePage = true;
        }
        Debug.LogError( "mMoveNormalizedTime:" + mMoveNormalizedTime );
    }
}
