namespace Game12
{
    /// <summary>
    /// The oglok table's keypad for a custom chip: the roulette table's keypad.
    /// </summary>
    public class UIGame12TableInputChips : Game7.UIGame7TableInputChips
    {
        /// <summary>
        /// Starts the typed value again each time the keypad opens.
        /// </summary>
        public void SetOneChipInputValue()
        {
            OpenPage();
        }
    }
}
