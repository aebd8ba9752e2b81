namespace Calmerix.DataBase
{
    /// <summary>
    /// Defines of cable lenths for eu standard
    /// </summary>
    public enum CableOptionsEurope
    {
        /// <summary>
        /// The member names start with an underscore because a C# identifier cannot begin with a
        /// digit, so _1_5m reads as 1.5 m.
        /// </summary>
        _1_5m,
        _3m,
        _5m,
        _10m,
        _15m,
        _20m
    };

    /// <summary>
    /// Defines of cable lenths for another standards into eu
    /// </summary>
    public enum CableOptionsGlobal
    {
        /// <summary>
        /// Values are positions counted from zero, not lengths, so _3m is 0 here but 1 in
        /// CableOptionsEurope; convert between the enums by name.
        /// </summary>
        _3m,
        _5m,
        _10m,
        _15m,
        _20m,
        _30m,
        _40m,
        _50m
    };

    /// <summary>
    /// Defines of cable lenths for 1s americat type
    /// </summary>
    public enum CableOptions1SAFamilily  {
        /// <summary>
        /// The trailing comma after the last member is allowed by C# and adds no member.
        /// </summary>
        _3m,
        _5m,
        _10m,
        _15m,
        _20m,
    };

    /// <summary>
    /// Defines of extension cable lenths for 1s americat type
    /// </summary>
    public enum CableExtensionOptions1SAFamilily {
        /// <summary>
        /// Only two extension lengths exist for this family.
        /// </summary>
        _10m,
        _20m,
    };

    /// <summary>
    /// Defines of cable lenths for america standard
    /// </summary>
    public enum CableOptionsAmerica  
    {
        /// <summary>
        /// This has the same members as CableOptionsGlobal, but they are separate types and need a
        /// cast or a name lookup to convert.
        /// </summary>
        _3m,
        _5m,
        _10m,
        _15m,
        _20m,
        _30m,
        _40m,
        _50m
    };

    /// <summary>
    /// Defines of extension cable lenths for america standard
    /// </summary>
    public enum CableExtensionException
    {
        /// <summary>
        /// This has the same members as CableExtensionOptions1SAFamilily, but it is a separate
        /// type.
        /// </summary>
        _10m,
        _20m,
    };
}
