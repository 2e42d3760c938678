namespace Elsavel.Client.Agent
{
    /// <summary>
    /// The agent's localized texts, read from the embedded Properties/Strings resource for the
    /// current UI culture. A missing name gives null, as System.Resources.ResourceManager does.
    /// </summary>
    public class ResourceManager
    {
        /// <summary>
        /// The base name must match the embedded resource's full name; a mismatch throws
        /// MissingManifestResourceException on the first lookup.
        /// </summary>
        private readonly System.Resources.ResourceManager _strings =
            new System.Resources.ResourceManager("Elsavel.Client.Agent.Properties.Strings", typeof(ResourceManager).Assembly);

        public string GetString(string key)
        {
            // Looked up for the current UI culture at call time, falling back to the neutral
            // resources.
            return _strings.GetString(key);
        }

        /// <summary>
        /// The text without its accelerator and label characters, so "&amp;Username:" gives
        /// "Username".
        /// </summary>
        public string GetClearString(string key)
        {
            return Globals.RemoveCharacters(GetString(key), Globals.SpecialLabelChars);
        }
    }
}
