/*
 * Shows a winner label and a win particle effect. An integer pot type maps to one of seven fixed
 * labels, and any value outside 1..7 falls back to the single-winner text. Longer labels get a
 * smaller font, reduced from the size captured the first time CheckTextSize runs. The int show
 * methods enable the text and particle objects and play the particle system, while HideResult and
 * HidResult deactivate both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame4PlayerResult : MonoBehaviour
{

    public void ShowResult( bool show )
    {

        // The bool overload always uses the plain Winner label and never touches the particle
        // object; false hides only the text.
        if (show)
        {
            //show

            string result = TYPE_WIN_SINGLE;





            // Must run before the size assignments so mOriginalWinTextSize holds a real size
            // rather than -1; it reads mWinText, so that reference has to be assigned.
            CheckTextSize( );
            if ( mWinTextGameObject != null )
            {
                mWinTextGameObject.SetActive( true );
            }
            if ( mWinText != null )
            {
                mWinText.text = result;

                // Labels over 20 characters shrink by 12 and 11 to 20 characters by 8.
                // "Split Side Pot Winner" (21 chars) gets size minus 12, "Side Pot Winner" (15)
                // gets minus 8.
                if ( result.Length > 20 )
                {
                    mWinText.fontSize = mOriginalWinTextSize - 12;
                }
                else
                    if ( result.Length > 10 )
                    {
                        mWinText.fontSize = mOriginalWinTextSize - 8;
                    }
                    else
                    {
                        // Winner (6 chars) keeps the captured size.
                        mWinText.fontSize = mOriginalWinTextSize;
                    }
            }
        }
        else
        {
            //haid

            if ( mWinTextGameObject != null )
            {
                mWinTextGameObject.SetActive( false );
            }
        }
    }

    void Start( )
    {
        // Captures the font size the text has at Start, before any show call can shrink it.
        CheckTextSize( );
    }

    public void HideResult( )
    {
        // Captures the size here too in case hiding happens before any show.
        CheckTextSize( );

        if ( mWinTextGameObject != null )
        {
            mWinTextGameObject.SetActive( false );
        }

        if ( mWinParticale != null )
        {
            mWinParticale.SetActive( false );
        }
    }


    void UpdateLanguage( )
    {
        CheckTextSize( );
    }






    /// <summary>
    /// The label lengths choose the font reduction: Winner (6) keeps full size, the 15 and 16 char
    /// labels lose 8, and the two 21 char Split labels lose 12.
    /// </summary>
    public const string TYPE_WIN_SINGLE = "Winner";


    public const string TYPE_WIN_SPLIT_POT = "Split Pot Winner";


    public const string TYPE_WIN_BIG_CHIP = "Big Chip Winner";


    public const string TYPE_WIN_SIDE_POT = "Side Pot Winner";


    public const string TYPE_WIN_SPLIT_SIDE_POT = "Split Side Pot Winner";


    public const string TYPE_WIN_MAIN = "Main Pot Winner";


    public const string TYPE_WIN_SPLIT_MAIN_POT = "Split Main Pot Winner";

    [SerializeField]
    private GameObject mWinTextGameObject;
    [SerializeField]
    private Text mWinText;
    [SerializeField]
    private GameObject mWinParticale;
    /// <summary>
    /// Font size captured once from mWinText; -1 means it has not been captured yet.
    /// </summary>
    private int mOriginalWinTextSize = -1;

    /// <summary>
    /// Codes: 7 split main, 6 main, 5 split side, 4 side, 3 big chip, 2 split, 1 single; 0, 8 or a
    /// negative value also give Winner.
    /// </summary>
    public static string GetResultPotTextName( int potType )
    {
        if (potType == 7)
        {
            return TYPE_WIN_SPLIT_MAIN_POT;
        }
        else if (potType == 6)
        {
            return TYPE_WIN_MAIN;
        }
        else if ( potType == 5 )
        {
            return TYPE_WIN_SPLIT_SIDE_POT;
        }
        else if ( potType == 4 )
        {
            return TYPE_WIN_SIDE_POT;
        }
        else if ( potType == 3 )
        {
            return TYPE_WIN_BIG_CHIP;
        }
        else if ( potType == 2 )
        {
            return TYPE_WIN_SPLIT_POT;
        }
        else if ( potType == 1 )
        {
            return TYPE_WIN_SINGLE;
        }
        else
        {
            return TYPE_WIN_SINGLE;
        }
    }

    /// <summary>
    /// Same mapping as GetResultPotTextName.
    /// </summary>
    public static string GetPotTextName( int potType )
    {
        if ( potType == 7 )
        {
            return TYPE_WIN_SPLIT_MAIN_POT;
        }
        else if ( potType == 6 )
        {
            return TYPE_WIN_MAIN;
        }
        else if ( potType == 5 )
        {
            return TYPE_WIN_SPLIT_SIDE_POT;
        }
        else if ( potType == 4 )
        {
            return TYPE_WIN_SIDE_POT;
        }
        else if ( potType == 3 )
        {
            return TYPE_WIN_BIG_CHIP;
        }
        else if ( potType == 2 )
        {
            return TYPE_WIN_SPLIT_POT;
        }
        else if ( potType == 1 )
        {
            return TYPE_WIN_SINGLE;
        }
        else
        {
            return TYPE_WIN_SINGLE;
        }
    }

    /// <summary>
    /// Picks the label from the pot type and sizes it by length, then enables the particle object
    /// and plays its ParticleSystem.
    /// </summary>
    public void ShowResult( int potType )
    {
        string result = GetResultPotTextName( potType );





        CheckTextSize( );
        if ( mWinTextGameObject != null )
        {
            mWinTextGameObject.SetActive( true );
        }
        if ( mWinText != null )
        {
            mWinText.text = result;

            if ( result.Length > 20 )
            {
                mWinText.fontSize = mOriginalWinTextSize - 12;
            }
            else
                if ( result.Length > 10 )
                {
                    mWinText.fontSize = mOriginalWinTextSize - 8;
                }
                else
                {
                    mWinText.fontSize = mOriginalWinTextSize;
                }
        }

        if ( mWinParticale != null )
        {
            mWinParticale.SetActive( true );
            // Only a ParticleSystem on the particle object itself is played; children are not
            // searched.
            ParticleSystem mParSys = mWinParticale.GetComponent<ParticleSystem>();
            if (mParSys != null)
            {
                mParSys.Play();
            }
        }
    }

    /// <summary>
    /// Same as HideResult.
    /// </summary>
    public void HidResult( )
    {
        CheckTextSize( );

        if (mWinTextGameObject != null)
        {
            mWinTextGameObject.SetActive(false);
        }

        if (mWinParticale != null)
        {
            mWinParticale.SetActive(false);
        }
    }


    private void OnEnable( )
    {

    }



    /// <summary>
    /// Captures the size only once, so later calls keep the first value; capturing after a show
    /// would store an already reduced size and shrink labels twice.
    /// </summary>
    private void CheckTextSize( )
    {
        if (mOriginalWinTextSize < 0)
        {
            mOriginalWinTextSize = mWinText.fontSize;
        }
    }


    private void OnDisable( )
    {

    }


    /// <summary>
    /// Drops the serialized references when the component is destroyed.
    /// </summary>
    private void OnDestroy( )
    {
        mWinTextGameObject = null;
        mWinText = null;
        mWinParticale = null;
    }



    /// <summary>
    /// Same one-time capture as CheckTextSize.
    /// </summary>
    private void CheckOriginalTextSize( )
    {
        if ( mOriginalWinTextSize < 0 )
        {
            mOriginalWinTextSize = mWinText.fontSize;
        }
    }
    private void OnPageEnable( )
    {

    }
    /// <summary>
    /// Same behaviour as the bool ShowResult: plain Winner label and no particles.
    /// </summary>
    public void ShowSingleResult( bool show )
    {

        if ( show )
        {
            //show

            string result = TYPE_WIN_SINGLE;





            CheckTextSize( );
            if ( mWinTextGameObject != null )
            {
                mWinTextGameObject.SetActive( true );
            }
            if ( mWinText != null )
            {
                mWinText.text = result;

                if ( result.Length > 20 )
                {
                    mWinText.fontSize = mOriginalWinTextSize - 12;
                }
                else
                    if ( result.Length > 10 )
                    {
                        mWinText.fontSize = mOriginalWinTextSize - 8;
                    }
                    else
                    {
                        mWinText.fontSize = mOriginalWinTextSize;
                    }
            }
        }
        else
        {
            //haid

            if ( mWinTextGameObject != null )
            {
                mWinTextGameObject.SetActive( false );
            }
        }
    }
    /// <summary>
    /// Same as ShowResult(int), including enabling and playing the particle effect.
    /// </summary>
    public void ShowPotResult( int potType )
    {
        string result = GetResultPotTextName( potType );





        CheckTextSize( );
        if ( mWinTextGameObject != null )
        {
            mWinTextGameObject.SetActive( true );
        }
        if ( mWinText != null )
        {
            mWinText.text = result;

            if ( result.Length > 20 )
            {
                mWinText.fontSize = mOriginalWinTextSize - 12;
            }
            else
                if ( result.Length > 10 )
                {
                    mWinText.fontSize = mOriginalWinTextSize - 8;
                }
                else
                {
                    mWinText.fontSize = mOriginalWinTextSize;
                }
        }

        if ( mWinParticale != null )
        {
            mWinParticale.SetActive( true );
            ParticleSystem mParSys = mWinParticale.GetComponent<ParticleSystem>();
            if ( mParSys != null )
            {
                mParSys.Play();
            }
        }
    }
    private void OnPageDisable( )
    {

    }
    /// <summary>
    /// Clears the same references that OnDestroy clears.
    /// </summary>
    private void ClearReferences( )
    {
        mWinTextGameObject = null;
        mWinText = null;
        mWinParticale = null;
    }
}
