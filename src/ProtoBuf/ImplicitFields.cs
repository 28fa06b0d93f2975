namespace ProtoBuf
{
    /// <summary>
    /// Indicates whether a contract should be inferred for a type, and if so what rules should be used.
    /// If a type has inbuilt knowledge as to its contract, then external requests for a contract will
    /// result in the pre-defined contract; however, if a contract is inferred, then the implicit rules
    /// specified (i.e. "all fields", or "all public") are used.
    /// </summary>
    public enum ImplicitFields
    {
        /// <summary>
        /// No members are implicitly mapped.
        /// </summary>
        None,
        /// <summary>
        /// All public properties/fields are mapped.
        /// </summary>
        AllPublic,
        /// <summary>
        /// All public and non-public fields are mapped; non-public properties are not.
        /// </summary>
        AllFields
    }
}
