namespace Game18
{
    /// <summary>
    /// A number drawn in digit images, as the Five Dragon tables draw theirs.
    /// </summary>
    internal sealed class UIGame18ImageNumberText : Evrolia.UIGame17ImageNumberText
    {
    }
}
