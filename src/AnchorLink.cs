namespace Wellera
{
    /// <summary>
    /// Represent an element in anchor list
    /// </summary>
	public class AnchorLink
	{
        /// <summary>
        /// Is this link currently active (Bold)
        /// </summary>
        public bool IsActive { get; protected set; }
        /// <summary>
        /// Displaying Name
        /// </summary>
        public string DisplayName { get; protected set; }
        /// <summary>
        /// Get the Anchor tag
        /// </summary>
        public string Link { get; protected set; }
        

        /// <summary>
        /// DisplayName and Link stay null and IsActive false, and
        /// the protected setters mean only a derived class can fill them in later.
        /// </summary>
        public AnchorLink()
        {   
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnchorLink"/> class.
        /// </summary>
        /// <param name="displayName">The text displayed for the link.</param>
        /// <param name="link">The url of this link</param>
        /// <param name="isActive">If the component is the current one, the component is display in bold type. All other component are in normal type.</param>
        public AnchorLink(string displayName, string link, bool isActive = false)
        {
            // Values are stored as given, with no null or format check on the link.
            DisplayName = displayName;
            Link = link;
            IsActive = isActive;
        }
    }
}
