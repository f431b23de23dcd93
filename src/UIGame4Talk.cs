/*
 * Shows a chat bubble that hides itself after 3 s for text or 4 s for an emotion, timed in real
 * time by Update. For an emotion, frames are collected from the given sprites by name: content
 * plus a two-digit index starting at 01. They are handed to a looping 6 FPS UISpriteAnimation. For
 * text, the word and background widths follow the text's preferred width, with a 100-unit minimum.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4Talk : MonoBehaviour
{

    /// <summary>
    /// Real-time deadline; it starts at 0, so an active bubble hides on its first Update until a
    /// show call sets it.
    /// </summary>
    private float showUntilTime = 0;

    [SerializeField]
    private Image mContentBack;


    [SerializeField]
    private Text mContentWord;


    [SerializeField]
    private Image mContentEmotion;


    // Update is called once per frame
    void Update( )
    {
        // Uses real time, so the bubble expires even while Time.timeScale is 0.
        if ( Time.realtimeSinceStartup > showUntilTime )
        {
            gameObject.SetActive( false );
        }
    }

    public void ShowContent( bool isEmotion, string content, Sprite[] sprites )
    {
        // 3 s is the text duration; the emotion branch overrides it with 4 s.
        showUntilTime = Time.realtimeSinceStartup + 3;
        if ( isEmotion )
        {
            showUntilTime = Time.realtimeSinceStartup + 4;
            mContentBack.gameObject.SetActive( false );
            mContentWord.gameObject.SetActive( false );
            mContentEmotion.gameObject.SetActive( true );
            mContentBack.rectTransform.sizeDelta = new Vector2( 100, mContentBack.rectTransform.sizeDelta.y );
            Sprite item = null;
            UISpriteAnimation mSpriteAnimation = mContentEmotion.GetComponent<UISpriteAnimation>();
            List<Sprite> itemList = new List<Sprite>();
            // Frames must be numbered without gaps: content_01, content_02 and so on are searched
            // in order and the first missing index ends the list, so smile with smile_01 to
            // smile_03 and smile_05 yields three frames; at most 99 frames.
            for ( int i = 1; i < 100; i++ )
            {
                item = null;
                // Scans the whole sprites array for each index, and the first match wins when
                // names repeat.
                for ( int j = 0; j < sprites.Length; j++ )
                {
                    if ( sprites[j].name == content + "_" + i.ToString().PadLeft( 2, '0' ) )
                    {
                        item = sprites[j];
                        break;
                    }
                }

                if ( item != null )
                {
                    itemList.Add( item );
                }
                else
                {
                    break;
                }
            }

            // With no matching frame the image keeps its previous sprite, while the animation gets
            // an empty list.
            if ( itemList.Count > 0 )
            {
                mContentEmotion.sprite = itemList[0];
            }
            mSpriteAnimation.SpriteFrames = itemList;
            mSpriteAnimation.Loop = true;
            mSpriteAnimation.FPS = 6;
            mSpriteAnimation.ResetToBeginning( false );
        }
        else
        {
            mContentBack.gameObject.SetActive( true );
            mContentWord.gameObject.SetActive( true );
            mContentEmotion.gameObject.SetActive( false );
            mContentWord.text = content;
            // The threshold uses 75% of the preferred width: preferred 120 gives 90 > 70, so the
            // text box becomes 121 and the background 30 + 90 = 120; preferred 80 gives 60, so
            // both stay at 100.
            float mWordPreferredWidth = mContentWord.preferredWidth * 0.75f;
            if ( mWordPreferredWidth > 70 )
            {
                mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2( mContentWord.preferredWidth + 1, mContentWord.GetComponent<RectTransform>().sizeDelta.y );
                mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2( 30 + mWordPreferredWidth, mContentBack.GetComponent<RectTransform>().sizeDelta.y );
            }
            else
            {
                mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2( 100, mContentWord.GetComponent<RectTransform>().sizeDelta.y );
                mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2( 100, mContentBack.GetComponent<RectTransform>().sizeDelta.y );
            }
        }

        // Activating last lets Update run and enforce the new deadline.
        gameObject.SetActive( true );
    }
    /// <summary>
    /// Same expiry test as Update.
    /// </summary>
    private void CheckShowTime( )
    {
        if ( Time.realtimeSinceStartup > showUntilTime )
        {
            gameObject.SetActive( false );
        }
    }
    /// <summary>
    /// Same behaviour as ShowContent: a 3 s text bubble or a 4 s emotion bubble.
    /// </summary>
    public void ShowTalkContent( bool isEmotion, string content, Sprite[] sprites )
    {
        showUntilTime = Time.realtimeSinceStartup + 3;
        if ( isEmotion )
        {
            showUntilTime = Time.realtimeSinceStartup + 4;
            mContentBack.gameObject.SetActive( false );
            mContentWord.gameObject.SetActive( false );
            mContentEmotion.gameObject.SetActive( true );
            mContentBack.rectTransform.sizeDelta = new Vector2( 100, mContentBack.rectTransform.sizeDelta.y );
            Sprite item = null;
            UISpriteAnimation mSpriteAnimation = mContentEmotion.GetComponent<UISpriteAnimation>();
            List<Sprite> itemList = new List<Sprite>();
            // Same gap-ended frame search, from content_01 upward until the first missing index.
            for ( int i = 1; i < 100; i++ )
            {
                item = null;
                for ( int j = 0; j < sprites.Length; j++ )
                {
                    if ( sprites[j].name == content + "_" + i.ToString().PadLeft( 2, '0' ) )
                    {
                        item = sprites[j];
                        break;
                    }
                }

                if ( item != null )
                {
                    itemList.Add( item );
                }
                else
                {
                    break;
                }
            }

            if ( itemList.Count > 0 )
            {
                mContentEmotion.sprite = itemList[0];
            }
            mSpriteAnimation.SpriteFrames = itemList;
            mSpriteAnimation.Loop = true;
            mSpriteAnimation.FPS = 6;
            mSpriteAnimation.ResetToBeginning( false );
        }
        else
        {
            mContentBack.gameObject.SetActive( true );
            mContentWord.gameObject.SetActive( true );
            mContentEmotion.gameObject.SetActive( false );
            mContentWord.text = content;
            // Same width rule as ShowContent: above 70 the boxes follow the text, otherwise both
            // are fixed at 100.
            float mWordPreferredWidth = mContentWord.preferredWidth * 0.75f;
            if ( mWordPreferredWidth > 70 )
            {
                mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2( mContentWord.preferredWidth + 1, mContentWord.GetComponent<RectTransform>().sizeDelta.y );
                mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2( 30 + mWordPreferredWidth, mContentBack.GetComponent<RectTransform>().sizeDelta.y );
            }
            else
            {
                mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2( 100, mContentWord.GetComponent<RectTransform>().sizeDelta.y );
                mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2( 100, mContentBack.GetComponent<RectTransform>().sizeDelta.y );
            }
        }

        // Activating last lets Update enforce the new deadline.
        gameObject.SetActive( true );
    }
}
