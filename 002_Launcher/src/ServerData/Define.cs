namespace TopPlayerPokerInstaller
{
    /// <summary>
    /// Fixed maximum number of clients, currently 4.
    /// </summary>
    public class Define
    {
        //클라이언트 최대 개수 4
        public const int CLIENT_MAX_COUNT = 4;
    }
}
