namespace PointGame
{
    public partial class UIPointPlayer
    {
        /// <summary>the dealt fourth card stays face down on the seats of others (the send-card animation asks)</summary>
        public bool ShouldHideLastCard()
        {
            return !IsMine;
        }
    }
}
