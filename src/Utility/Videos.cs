namespace YouBit.Utility
{
    /// <summary>
    /// One row of the main window's list of videos.
    /// </summary>
    public class Videos
    {
        public string URL { get; set; }
    }
}
