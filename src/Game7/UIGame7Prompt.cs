using UnityEngine;

namespace Game7
{
    /// <summary>
    /// The roulette table's timed toast: the sicbo table's toast under the names the roulette root
    /// calls.
    /// </summary>
    public class UIGame7Prompt : Game13.UIGame13Prompt
    {
        public void Show(string message, float duration = 2f)
        {
            ShowComment(message, duration);
        }

        public void Show(Sprite sprite, float duration = 2f)
        {
            ShowComment(sprite, duration);
        }
    }
}
