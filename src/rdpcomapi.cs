#pragma warning disable 1591

namespace RDPCOMAPILib
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Представляет интерфейс подключения участников RDP-сессии.
    /// </summary>
    [TypeIdentifier()]
    [Guid("EC0671B3-1B78-4B80-A464-9132247543E3")]
    [ComImport()]
    public interface IRDPSRAPIAttendee
    {
        /// <summary>
        /// With no InterfaceType attribute a ComImport interface is dual, so early-bound calls go
        /// by vtable slot in declaration order, and reordering members here would call the wrong
        /// methods; DispIds serve late-bound calls.
        /// </summary>
        [DispId(201)]
        int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(201)] get; }

        /// <summary>
        /// The BSTR returned by COM is converted by the marshaler into a managed string.
        /// </summary>
        [DispId(243)]
        string RemoteName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(243)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Get and set share DispId 242, and the value crosses as the enum's underlying int, for
        /// example 3 for CTRL_LEVEL_INTERACTIVE.
        /// </summary>
        [DispId(242)]
        CTRL_LEVEL ControlLevel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(242)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(242)] [param: In] set; }

        /// <summary>
        /// By the enum notes below, a disconnect caused by this call reports
        /// ATTENDEE_DISCONNECT_REASON_APP.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(106)]
        void TerminateConnection();
    }

    /// <summary>
    /// Представляет состояние подключения участника.
    /// </summary>
    [TypeIdentifier()]
    [Guid("C187689F-447C-44A1-9C14-FFFBB3B7EC17")]
    [DefaultMember("Attendee")]
    [ComImport()]
    public interface IRDPSRAPIAttendeeDisconnectInfo
    {
        /// <summary>
        /// DispId 0 makes this the default member, matching DefaultMember("Attendee"), so a
        /// late-bound call with no member name returns the attendee.
        /// </summary>
        [DispId(0)]
        RDPSRAPIAttendee Attendee { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Yields one of the three ATTENDEE_DISCONNECT_REASON values.
        /// </summary>
        [DispId(240)]
        ATTENDEE_DISCONNECT_REASON Reason { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(240)] get; }
    }

    /// <summary>
    /// The connected attendee arrives as an IDispatch object, not as a typed interface.
    /// </summary>
    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib._IRDPSessionEvents_OnAttendeeConnectedEventHandler")]
    public delegate void _IRDPSessionEvents_OnAttendeeConnectedEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pAttendee);

    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib._IRDPSessionEvents_OnAttendeeDisconnectedEventHandler")]
    public delegate void _IRDPSessionEvents_OnAttendeeDisconnectedEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisconnectInfo);

    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib._IRDPSessionEvents_OnConnectionAuthenticatedEventHandler")]
    public delegate void _IRDPSessionEvents_OnConnectionAuthenticatedEventHandler();

    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib._IRDPSessionEvents_OnConnectionEstablishedEventHandler")]
    public delegate void _IRDPSessionEvents_OnConnectionEstablishedEventHandler();

    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib._IRDPSessionEvents_OnConnectionFailedEventHandler")]
    public delegate void _IRDPSessionEvents_OnConnectionFailedEventHandler();

    /// <summary>
    /// Both reasons arrive as raw ints, not as an enum.
    /// </summary>
    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib._IRDPSessionEvents_OnConnectionTerminatedEventHandler")]
    public delegate void _IRDPSessionEvents_OnConnectionTerminatedEventHandler([In] int discReason, [In] int ExtendedInfo);

    /// <summary>
    /// Gives the requesting attendee as IDispatch together with the level it asks for.
    /// </summary>
    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib._IRDPSessionEvents_OnControlLevelChangeRequestEventHandler")]
    public delegate void _IRDPSessionEvents_OnControlLevelChangeRequestEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pAttendee, [In] CTRL_LEVEL RequestedLevel);

    /// <summary>
    /// UnmanagedType.Struct marshals a VARIANT, so ErrorInfo arrives boxed as whatever type the
    /// variant held.
    /// </summary>
    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib._IRDPSessionEvents_OnErrorEventHandler")]
    public delegate void _IRDPSessionEvents_OnErrorEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object ErrorInfo);

    /// <summary>
    /// Представляет объект участника RDP-сессии.
    /// </summary>
    [TypeIdentifier()]
    [Guid("EC0671B3-1B78-4B80-A464-9132247543E3")]
    [ComImport()]
    public interface RDPSRAPIAttendee : IRDPSRAPIAttendee
    {
    }

    /// <summary>
    /// Определяет уровень управления участника.
    /// </summary>
    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib.CTRL_LEVEL")]
    public enum CTRL_LEVEL
    {
        /// <summary>
        /// MIN and MAX alias the ends of the range 0 to 5, and INVALID shares 0 with MIN, so a
        /// check of MIN &lt;= value &lt;= MAX still accepts INVALID.
        /// </summary>
        CTRL_LEVEL_MIN = 0,
        CTRL_LEVEL_INVALID = 0,
        CTRL_LEVEL_NONE = 1,
        CTRL_LEVEL_VIEW = 2,
        CTRL_LEVEL_INTERACTIVE = 3,
        CTRL_LEVEL_REQCTRL_VIEW = 4,
        CTRL_LEVEL_REQCTRL_INTERACTIVE = 5,
        CTRL_LEVEL_MAX = 5,
    }

    /// <summary>
    /// Определяет причину отключения участника.
    /// </summary>
    [TypeIdentifier("cc802d05-ae07-4c15-b496-db9d22aa0a84", "RDPCOMAPILib.ATTENDEE_DISCONNECT_REASON")]
    public enum ATTENDEE_DISCONNECT_REASON
    {
        /// <summary>
        /// MIN aliases APP at 0 and MAX aliases CLI at 2, so the only valid reasons are 0, 1 and 2.
        /// </summary>
        ATTENDEE_DISCONNECT_REASON_MIN = 0,
        ATTENDEE_DISCONNECT_REASON_APP = 0, // TerminateConnection was called
        ATTENDEE_DISCONNECT_REASON_ERR = 1, // an error while serving it
        ATTENDEE_DISCONNECT_REASON_CLI = 2, // the attendee asked to leave
        ATTENDEE_DISCONNECT_REASON_MAX = 2,
    }
}

#pragma warning restore 1591
