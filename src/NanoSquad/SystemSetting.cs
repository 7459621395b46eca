namespace NanoSquad
{
    /// <summary>
    /// The screen resolution every layout is written for; it matches the back buffer the game asks
    /// for.
    /// </summary>
    static class SystemSetting
    {
        public const int WIDTH_RES = 1280;
        public const int HEIGHT_RES = 720;
    }
}
