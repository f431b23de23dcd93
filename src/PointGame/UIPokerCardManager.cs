/*
 * Converts integer card codes into card images, face text and suit icons loaded from Resources. A
 * card code falls in one of four blocks of 13 placed 16 apart: 1–13, 17–29, 33–45 and 49–61. The
 * block gives a file suffix, and subtracting 0, 16, 32 or 48 gives the rank 1 to 13. Image lookups
 * build "Poker/" or "PokerBig/" plus rank plus suffix and return null for any code outside the
 * blocks. The text methods turn the rank into A, 2–10, J, Q or K, and the suit methods map each
 * block to a sprite under "Color/".
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPokerCardManager
    {
        /// <summary>
        /// 返回扑克牌Image
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static Sprite GetCardImage(int input)
        {
            // Example: code 20 lies in 17–29, so number is 4 and the suffix is "_red", and the
            // loaded path is "Poker/4_red".
            Sprite retSprite = null;
            int number = 0;
            string fileSuffix = string.Empty;
            if (input >= 1 && input <= 13)
            {
                number = input;
                fileSuffix = "_square";
            }
            else if (input >= 17 && input <= 29)
            {
                // Subtracting the block base maps 17 to 1 and 29 to 13, so ranks inside a block
                // always run from 1 to 13.
                number = input - 16;
                fileSuffix = "_red";
            }
            else if (input >= 33 && input <= 45)
            {
                number = input - 32;
                fileSuffix = "_blossom";
            }
            else if (input >= 49 && input <= 61)
            {
                number = input - 48;
                fileSuffix = "_black";
            }

            // Codes between the blocks, such as 14–16 or 30–32, and anything below 1 or above 61
            // match no branch and leave number at 0, so no load is attempted.
            if (number == 0 || fileSuffix.Length == 0)
            {
                return null;
            }

            // string.Concat turns the int into text. With the typeof(Sprite) filter,
            // Resources.Load yields null when no sprite sits at that path, and the cast keeps
            // null.
            retSprite = (Sprite)Resources.Load(string.Concat("Poker/", number, fileSuffix), typeof(Sprite));
            return retSprite;
        }

        /// <summary>
        /// Same mapping and path as GetCardImage, so both return the same sprite for a given code.
        /// </summary>
        public static Sprite GetCardImageNew(int input)
        {
            Sprite retSprite = null;
            int number = 0;
            string fileSuffix = string.Empty;
            if (input >= 1 && input <= 13)
            {
                number = input;
                fileSuffix = "_square";
            }
            else if (input >= 17 && input <= 29)
            {
                number = input - 16;
                fileSuffix = "_red";
            }
            else if (input >= 33 && input <= 45)
            {
                number = input - 32;
                fileSuffix = "_blossom";
            }
            else if (input >= 49 && input <= 61)
            {
                number = input - 48;
                fileSuffix = "_black";
            }

            if (number == 0 || fileSuffix.Length == 0)
            {
                return null;
            }

            retSprite = (Sprite)Resources.Load(string.Concat("Poker/", number, fileSuffix), typeof(Sprite));
            return retSprite;
        }


        /// <summary>
        /// 返回扑克牌Texture
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static Texture GetCardPureImage(int input)
        {
            // Same code-to-path mapping as GetCardImage, but loads the asset as a Texture instead
            // of a Sprite.
            Texture retTexture = null;
            int number = 0;
            string fileSuffix = string.Empty;
            if (input >= 1 && input <= 13)
            {
                number = input;
                fileSuffix = "_square";
            }
            else if (input >= 17 && input <= 29)
            {
                number = input - 16;
                fileSuffix = "_red";
            }
            else if (input >= 33 && input <= 45)
            {
                number = input - 32;
                fileSuffix = "_blossom";
            }
            else if (input >= 49 && input <= 61)
            {
                number = input - 48;
                fileSuffix = "_black";
            }

            if (number == 0 || fileSuffix.Length == 0)
            {
                return null;
            }

            retTexture = (Texture)Resources.Load(string.Concat("Poker/", number, fileSuffix), typeof(Texture));
            return retTexture;
        }

        public static Texture GetCardPureImageBig(int input)
        {
            // Uses the "PokerBig/" folder instead of "Poker/"; otherwise the mapping matches
            // GetCardPureImage, so code 49 loads "PokerBig/1_black".
            Texture retTexture = null;
            int number = 0;
            string fileSuffix = string.Empty;
            if (input >= 1 && input <= 13)
            {
                number = input;
                fileSuffix = "_square";
            }
            else if (input >= 17 && input <= 29)
            {
                number = input - 16;
                fileSuffix = "_red";
            }
            else if (input >= 33 && input <= 45)
            {
                number = input - 32;
                fileSuffix = "_blossom";
            }
            else if (input >= 49 && input <= 61)
            {
                number = input - 48;
                fileSuffix = "_black";
            }

            if (number == 0 || fileSuffix.Length == 0)
            {
                return null;
            }

            retTexture = (Texture)Resources.Load(string.Concat("PokerBig/", number, fileSuffix), typeof(Texture));
            return retTexture;
        }

        public static Texture GetCardPureImageNew(int input)
        {
            int number = 0;
            string fileSuffix = string.Empty;
            if (input >= 1 && input <= 13) { number = input; fileSuffix = "_square"; }
            else if (input >= 17 && input <= 29) { number = input - 16; fileSuffix = "_red"; }
            else if (input >= 33 && input <= 45) { number = input - 32; fileSuffix = "_blossom"; }
            else if (input >= 49 && input <= 61) { number = input - 48; fileSuffix = "_black"; }

            if (number == 0 || fileSuffix.Length == 0)
            {
                return null;
            }
            // Same path as GetCardPureImage; the "as" cast returns null instead of throwing if the
            // loaded object is not a Texture.
            return Resources.Load("Poker/" + number + fileSuffix, typeof(Texture)) as Texture;
        }

        /// <summary>
        /// 返回扑克号码
        /// </summary>
        public static string GetCardText(int input)
        {
            // Example: code 43 gives rank 43 - 32 = 11 and returns "J"; code 49 gives rank 1 and
            // returns "A".
            string retString = string.Empty;
            int number = 0;
            if (input >= 1 && input <= 13)
            {
                number = input;
            }
            else if (input >= 17 && input <= 29)
            {
                number = input - 16;
            }
            else if (input >= 33 && input <= 45)
            {
                number = input - 32;
            }
            else if (input >= 49 && input <= 61)
            {
                number = input - 48;
            }
            // A code outside every block leaves number at 0, which matches no case, so the result
            // is the empty string.
            if (number == 1)
            {
                retString = "A";
            }
            else if (number > 1 && number <= 10)
            {
                retString = number.ToString();
            }
            else if (number == 11)
            {
                retString = "J";
            }
            else if (number == 12)
            {
                retString = "Q";
            }
            else if (number == 13)
            {
                retString = "K";
            }
            return retString;
        }

        public static string GetCardNumText(int input)
        {
            // Same rank-to-text mapping as GetCardText, including the empty result for codes
            // outside the blocks.
            string retString = string.Empty;
            int number = 0;
            if (input >= 1 && input <= 13)
            {
                number = input;
            }
            else if (input >= 17 && input <= 29)
            {
                number = input - 16;
            }
            else if (input >= 33 && input <= 45)
            {
                number = input - 32;
            }
            else if (input >= 49 && input <= 61)
            {
                number = input - 48;
            }
            if (number == 1)
            {
                retString = "A";
            }
            else if (number > 1 && number <= 10)
            {
                retString = number.ToString();
            }
            else if (number == 11)
            {
                retString = "J";
            }
            else if (number == 12)
            {
                retString = "Q";
            }
            else if (number == 13)
            {
                retString = "K";
            }
            return retString;
        }

        public static Texture GetCardPureImageBig2(int input)
        {
            // Same as GetCardPureImageBig, loading from "PokerBig/".
            Texture retTexture = null;
            int number = 0;
            string fileSuffix = string.Empty;
            if (input >= 1 && input <= 13)
            {
                number = input;
                fileSuffix = "_square";
            }
            else if (input >= 17 && input <= 29)
            {
                number = input - 16;
                fileSuffix = "_red";
            }
            else if (input >= 33 && input <= 45)
            {
                number = input - 32;
                fileSuffix = "_blossom";
            }
            else if (input >= 49 && input <= 61)
            {
                number = input - 48;
                fileSuffix = "_black";
            }

            if (number == 0 || fileSuffix.Length == 0)
            {
                return null;
            }

            retTexture = (Texture)Resources.Load(string.Concat("PokerBig/", number, fileSuffix), typeof(Texture));
            return retTexture;
        }

        public static Sprite GetColorImage(int input)
        {
            // Each block selects a fixed sprite name. Unlike the card lookups, there is no early
            // null return, so an out-of-range code still calls Resources.Load with only "Color/"
            // as the path.
            string fileName = string.Empty;
            if (input >= 1 && input <= 13)
            {
                fileName = "tips_sign_flush3";
            }
            else if (input >= 17 && input <= 29)
            {
                fileName = "tips_sign_flush";
            }
            else if (input >= 33 && input <= 45)
            {
                fileName = "tips_sign_flush4";
            }
            else if (input >= 49 && input <= 61)
            {
                fileName = "tips_sign_flush2";
            }
            return (Sprite)Resources.Load("Color/" + fileName, typeof(Sprite));
        }


        /// <summary>
        /// 返回花色
        /// </summary>
        public static Sprite GetColor(int input)
        {
            // Same block-to-name mapping and load as GetColorImage.
            string fileName = string.Empty;
            if (input >= 1 && input <= 13)
            {
                fileName = "tips_sign_flush3";
            }
            else if (input >= 17 && input <= 29)
            {
                fileName = "tips_sign_flush";
            }
            else if (input >= 33 && input <= 45)
            {
                fileName = "tips_sign_flush4";
            }
            else if (input >= 49 && input <= 61)
            {
                fileName = "tips_sign_flush2";
            }
            return (Sprite)Resources.Load("Color/" + fileName, typeof(Sprite));
        }
    }
}
