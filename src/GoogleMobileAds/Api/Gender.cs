namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender information of the user.
    /// </summary>
    /// <seealso cref="AdRequest.Builder.SetGender(Gender)"/>
    public enum Gender
    {
        /// <summary>
        /// Indicates that there is no gender information.
        /// </summary>
        Unknown,

        /// <summary>
        /// Indicates that the user is male.
        /// </summary>
        Male,

        /// <summary>
        /// Indicates that the user is female.
        /// </summary>
        Female
    }
}
