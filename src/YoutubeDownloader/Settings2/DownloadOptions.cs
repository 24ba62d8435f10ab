/*
 * Holds one set of download settings as serializable fields, with a shared default instance that
 * is created lazily or replaced through SetDefault. Each Set method writes its field and then
 * raises the change event, so listeners registered with AddStateChanged see every change made
 * through a setter. Writing a field directly does not raise it. Reset restores the starting values
 * and notifies once, while Validate clamps the numeric fields into range without notifying.
 * Callers that need range-checked numbers should call Validate before reading AudioQuality or
 * Retries.
 */
using System;
using static NYoutubeDL.Helpers.Enums;

namespace YoutubeDownloader.Settings2 {

    /// <summary>
    /// Only fields marked DataMember take part in data-contract serialization. If
    /// DataContractSerializer reads an instance, it does not run the constructor, so a field
    /// missing from the data keeps its CLR default (false, null or 0) rather than the value set in
    /// Defaults.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    internal class DownloadOptions {
        
        /// <summary>
        /// Excluded from serialization; it is per-process state that GetDefault and SetDefault
        /// share across all callers.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        private static DownloadOptions defaultInstance;
        
        /// <summary>
        /// Multicast delegate built up by AddStateChanged and RemoveStateChanged; it is null while
        /// no handler is attached.
        /// </summary>
        private System.EventHandler stateChanged;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Quiet;

        /// <summary>
        /// Output name pattern whose placeholders are filled in per download; Defaults sets a
        /// pattern built from the title, uploader and extension.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string OutputTemplate;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string CookieFile;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string VideoUrl;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal AudioFormat Format;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool KeepVideo;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool EmbedThumbnail;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool NoOverwrites;

        /// <summary>
        /// Only kept within 0 to 9 when Validate runs; SetAudioQuality stores any int as given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int AudioQuality;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool ExtractAudio;

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool AddMetadata;

        /// <summary>
        /// Validate raises negative values to 0 and leaves any upper value as is.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int Retries;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static DownloadOptions GetDefault() {
            // First call creates an instance with the Defaults values; later calls return that
            // same object, so changes made to it are seen by every caller.
            if (defaultInstance == null)
                defaultInstance = new DownloadOptions();
            return defaultInstance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal static void SetDefault(object value) {
            // A value of another type throws InvalidCastException here. Passing null is accepted,
            // and the next GetDefault then builds a fresh instance.
            defaultInstance = (DownloadOptions)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void AddStateChanged(EventHandler handler) {
            // Adding the same handler twice means it runs twice per change; each
            // RemoveStateChanged call takes away one copy.
            stateChanged += handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveStateChanged(EventHandler handler) {
            stateChanged -= handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnStateChanged() {
            // The null-conditional call makes notifying with no subscribers a no-op. The sender is
            // this instance, so one handler can serve several option objects.
            stateChanged?.Invoke(this, EventArgs.Empty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DownloadOptions() {
            // No event is raised here; a new object has no subscribers yet.
            Defaults();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Defaults() {
            Quiet = false;
            // Placeholder syntax is the youtube-dl output template form that NYoutubeDL passes on.
            OutputTemplate = "%(title)s (%(uploader)s).%(ext)s";
            CookieFile = null;
            VideoUrl = null;
            Format = AudioFormat.Mp3;
            KeepVideo = false;
            EmbedThumbnail = false;
            NoOverwrites = false;
            // Sits inside the 0 to 9 range that Validate enforces, so Validate leaves the default
            // unchanged.
            AudioQuality = 5;
            // Audio extraction is on by default and the format is Mp3, so a fresh instance is set
            // up to produce audio files.
            ExtractAudio = true;
            AddMetadata = false;
            Retries = 10;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset() {
            // All fields are reset before the single notification, so handlers never see a
            // half-reset mix of old and new values.
            Defaults();
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Validate() {
            // Out-of-range values move to the nearest bound. For example, 12 becomes 9 and -3
            // becomes 0.
            AudioQuality = Math.Clamp(AudioQuality, 0, 9);
            // Negative counts become 0. For example, -1 becomes 0 and 10 stays 10.
            Retries = Math.Max(Retries, 0);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetQuiet() {
            return Quiet;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetQuiet(bool value) {
            // Notification follows every assignment, including one that stores the value already
            // held, so handlers can run without a real change.
            Quiet = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetOutputTemplate() {
            return OutputTemplate;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetOutputTemplate(string value) {
            // Null or empty strings are stored as given; this setter does no checks on the
            // pattern.
            OutputTemplate = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetCookieFile() {
            return CookieFile;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetCookieFile(string value) {
            // Null here matches the default and means no cookie file is set.
            CookieFile = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal string GetVideoUrl() {
            return VideoUrl;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetVideoUrl(string value) {
            // The URL is stored without any format check; the event fires as for every other
            // setter.
            VideoUrl = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal AudioFormat GetAudioFormat() {
            return Format;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetAudioFormat(AudioFormat value) {
            // Stores the format even when ExtractAudio is false; the two settings are kept
            // independently.
            Format = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetKeepVideo() {
            return KeepVideo;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetKeepVideo(bool value) {
            KeepVideo = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetEmbedThumbnail() {
            return EmbedThumbnail;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetEmbedThumbnail(bool value) {
            EmbedThumbnail = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetNoOverwrites() {
            return NoOverwrites;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetNoOverwrites(bool value) {
            NoOverwrites = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetRetries() {
            return Retries;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetRetries(int value) {
            // No lower bound is applied here; only Validate raises a negative count to 0.
            Retries = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetExtractAudio() {
            return ExtractAudio;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetExtractAudio(bool value) {
            // Turning this off does not reset Format or AudioQuality; they keep their values for
            // when extraction is turned back on.
            ExtractAudio = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal bool GetAddMetadata() {
            return AddMetadata;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetAddMetadata(bool value) {
            AddMetadata = value;
            OnStateChanged();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal int GetAudioQuality() {
            return AudioQuality;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        internal void SetAudioQuality(int value) {
            // Stores values outside 0 to 9 unchanged and notifies at once; Validate must run later
            // to bring a value such as 15 down to 9.
            AudioQuality = value;
            OnStateChanged();
        }
    }
}
