/*
 * Connects each command-line name as an attendee of a session with room for two, prints every
 * session event, lets only the first attendee take the control level it asks for, and then ends
 * that attendee's connection twice. All handlers are attached before the first Connect, because
 * this session raises its events directly inside Connect, RequestControl and TerminateConnection.
 */
namespace RDPCOMAPILib.Example
{
    using static System.Console;
    using RDPCOMAPILib.Stubs;

    /// <summary>
    /// Подключает участников к сеансу и выводит каждое его событие.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] names)
        {
            var session = new SharingSession(2);
            RDPSRAPIAttendee first = null;
            // Indexed by the reason's integer value, so the order must follow the enum: APP is 0,
            // ERR is 1, CLI is 2.
            string[] reasons = { "APP", "ERR", "CLI" };
            session.OnConnectionEstablished += () => WriteLine("connection established");
            session.OnConnectionAuthenticated += () => WriteLine("connection authenticated");
            session.OnConnectionFailed += () => WriteLine("connection failed");
            session.OnAttendeeConnected += pAttendee =>
            {
                var attendee = (IRDPSRAPIAttendee)pAttendee;
                WriteLine($"{attendee.RemoteName} joined as {attendee.Id}");
            };
            session.OnControlLevelChangeRequest += (pAttendee, requestedLevel) =>
            {
                var attendee = (IRDPSRAPIAttendee)pAttendee;
                // Compared by reference with the first attendee, which gets exactly the level it
                // asked for; every other attendee is held to view-only.
                attendee.ControlLevel = attendee == first ? requestedLevel : CTRL_LEVEL.CTRL_LEVEL_VIEW;
                WriteLine($"{attendee.RemoteName} asked for {requestedLevel}, granted {attendee.ControlLevel}");
            };
            session.OnAttendeeDisconnected += pDisconnectInfo =>
            {
                var info = (IRDPSRAPIAttendeeDisconnectInfo)pDisconnectInfo;
                WriteLine($"{info.Attendee.RemoteName} left, reason {reasons[(int)info.Reason]}");
            };
            session.OnConnectionTerminated += (discReason, extendedInfo) => WriteLine($"connection terminated, reason {discReason}");
            // A boxed int prints as eight hex digits, so E_UNEXPECTED shows as error 0x8000FFFF;
            // any other value prints as it is.
            session.OnError += errorInfo => WriteLine(errorInfo is int hresult ? $"error 0x{hresult:X8}" : $"error {errorInfo}");
            foreach (var name in names)
            {
                var attendee = session.Connect(name);
                // With names a, b, c: a joins with Id 1 and b with Id 2, c hits the limit of 2 and
                // gets null, and first stays a.
                first ??= attendee;
                if (attendee != null)
                {
                    session.RequestControl(attendee, CTRL_LEVEL.CTRL_LEVEL_INTERACTIVE);
                }
            }

            first?.TerminateConnection();
            // By now a is no longer in the session's list, so this session reports E_UNEXPECTED
            // through OnError rather than a second disconnect.
            first?.TerminateConnection();
        }
    }
}
