/*
 * Declares the enumerations shared by the core plugins: pointer kinds, loop modes, return and
 * variable kinds, wait modes, and numeric error codes for select and variable actions. Most
 * members carry an EnumMarkup attribute that pairs them with a resource class and a parameter or
 * label resource string, while RangeLoopMode and VariableError carry none. Every value is set
 * explicitly, so each member's number comes from its literal and not from its position in the
 * list. The types hold no state and call nothing.
 */
namespace BelveNex.Plugins.Core
{
    using BelveNex.Plugins;

    using Attributes = BelveNex.Utilities.UI.Attributes;

    /// <summary>
    /// The values are not sequential and are not declared in numeric order. No member is zero, so
    /// default(PointerType) is an unnamed value.
    /// </summary>
    public enum PointerType
    {
        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "normalselect")]
        Normal = 32512,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "helpselect")]
        Help = 32651,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "workinginbackground")]
        BusyBackground = 32650,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "busy")]
        Busy = 32514,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "precisionselect")]
        Precision = 32515,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "textselect")]
        Text = 32513,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "unavailable")]
        Unavailable = 32648,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "verticalresize")]
        VerticalResize = 32645,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "horizontalresize")]
        HorizontalResize = 32644,
        
        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "diagonalresize1")]
        DiagonalResizeBackslash = 32642,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "diagonalresize2")]
        DiagonalResizeSlash = 32643,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "move")]
        Move = 32646,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "alternateselect")]
        Alternative = 32516,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), Parameter = "linkselect")]
        Link = 32649
    }

    /// <summary>
    /// ByCount is zero, so an unset field of this type reads as ByCount.
    /// </summary>
    public enum RangeLoopMode
    {
        ByCount = 0,
        ByRange = 1
    }

    public enum ReturnType
    {
        /// <summary>
        /// Nothing is zero and therefore the default. The markup parameter for Content is
        /// "variable", which differs from the member name.
        /// </summary>
        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Variable.R), Parameter = "nothing")]
        Nothing = 0,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Variable.R), Parameter = "value")]
        Value = 1,
        
        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Variable.R), Parameter = "variable")]
        Content = 2,
    }

    public enum SelectError
    {
        /// <summary>
        /// This member uses LabelResource rather than Parameter, unlike the other marked enums
        /// here.
        /// </summary>
        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Core.R), LabelResource = "ErrorCaseOutsideSelectBlock")]
        CaseOutsideSelectBlock = 15833,
    }

    /// <summary>
    /// The codes are explicit and all distinct. Because they do not follow declaration order,
    /// reordering or inserting members leaves each existing code unchanged.
    /// </summary>
    public enum VariableError
    {
        ActionVariableNotSupported = 18999,

        CouldNotCreateVariable = 18001,

        MissingVariableName = 18000,

        ActionArrayNotSupported = 19999,

        CouldNotCreateArray = 16217,

        MissingArrayName = 16216,

        ActionSetVariableNotSupported = 20999,

        VariableNotExist = 18002,

        VariableNotSet = 18003,

        ActionIncrementVariableNotSupported = 21999,

        ActionDecrementVariableNotSupported = 22999,

        NotHoldNumber = 15793,

        IncAmoutInvalid = 15794,

        DeAmoutInvalid = 15795,

        ActionRedimNotSupported = 23999,

        ActionReturnNotSupported = 24999,
        
        NoRedimension = 16358,

        MissingArray = 16357,

        VariableIndexOutOfRange = 16203
    }

    public enum VariableType
    {
        /// <summary>
        /// Auto is zero and therefore the default of an unset VariableType.
        /// </summary>
        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Variable.R), Parameter = "auto")]
        Auto = 0,

        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Variable.R), Parameter = "text")]
        Text = 1,
        
        [Attributes.EnumMarkup(ResourceClass = typeof(Resources.Plugins.Variable.R), Parameter = "number")]
        Number = 2,
    }

    public enum WaitTimeType
    {
        /// <summary>
        /// This markup names only a parameter, with no resource class.
        /// </summary>
        [Attributes.EnumMarkup(Parameter = "waitfor")]
        DelayFor = 0,

        [Attributes.EnumMarkup(Parameter = "waituntil")]
        WaitUntil = 1
    }
}
