// Stand-in for NYoutubeDL's enums (package not served here).
namespace NYoutubeDL.Helpers
{
    public static class Enums
    {
        public enum AudioFormat
        {
            Aac,
            Flac,
            M4a,
            Mp3,
            Opus,
            Vorbis,
            Wav
        }
    }
}
