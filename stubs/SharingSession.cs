// Stand-in for the Windows Desktop Sharing session (a COM server that exists only on Windows):
// it keeps the attendees in memory and raises the session events.
namespace RDPCOMAPILib.Stubs
{
    using System.Collections.Generic;

    /// <summary>
    /// Заменяет сеанс общего доступа к рабочему столу Windows.
    /// </summary>
    public class SharingSession(int attendeeLimit)
    {
        private readonly List<Attendee> attendees = new();

        private int lastId;

        public event _IRDPSessionEvents_OnAttendeeConnectedEventHandler OnAttendeeConnected;

        public event _IRDPSessionEvents_OnAttendeeDisconnectedEventHandler OnAttendeeDisconnected;

        public event _IRDPSessionEvents_OnConnectionAuthenticatedEventHandler OnConnectionAuthenticated;

        public event _IRDPSessionEvents_OnConnectionEstablishedEventHandler OnConnectionEstablished;

        public event _IRDPSessionEvents_OnConnectionFailedEventHandler OnConnectionFailed;

        public event _IRDPSessionEvents_OnConnectionTerminatedEventHandler OnConnectionTerminated;

        public event _IRDPSessionEvents_OnControlLevelChangeRequestEventHandler OnControlLevelChangeRequest;

        public event _IRDPSessionEvents_OnErrorEventHandler OnError;

        /// <summary>
        /// Here the caller adds an attendee directly and the events are raised at once in this
        /// order; in the real session, viewers join over the network.
        /// </summary>
        public RDPSRAPIAttendee Connect(string remoteName)
        {
            // One limit here covers the whole session, while the real session takes an attendee
            // limit for each invitation it creates with CreateInvitation.
            if (attendees.Count >= attendeeLimit)
            {
                OnConnectionFailed?.Invoke();
                return null;
            }

            var attendee = new Attendee(this, ++lastId, remoteName);
            attendees.Add(attendee);
            OnConnectionEstablished?.Invoke();
            OnConnectionAuthenticated?.Invoke();
            OnAttendeeConnected?.Invoke(attendee);
            return attendee;
        }

        public void RequestControl(RDPSRAPIAttendee attendee, CTRL_LEVEL level)
        {
            OnControlLevelChangeRequest?.Invoke(attendee, level);
        }

        private class Attendee(SharingSession session, int id, string remoteName) : RDPSRAPIAttendee
        {
            public int Id => id;

            public string RemoteName => remoteName;

            public CTRL_LEVEL ControlLevel { get; set; } = CTRL_LEVEL.CTRL_LEVEL_NONE;

            public void TerminateConnection()
            {
                if (!session.attendees.Remove(this))
                {
                    session.OnError?.Invoke(unchecked((int)0x8000FFFF)); // E_UNEXPECTED
                    return;
                }

                var reason = ATTENDEE_DISCONNECT_REASON.ATTENDEE_DISCONNECT_REASON_APP;
                session.OnAttendeeDisconnected?.Invoke(new DisconnectInfo(this, reason));
                session.OnConnectionTerminated?.Invoke((int)reason, 0);
            }
        }

        private record DisconnectInfo(RDPSRAPIAttendee Attendee, ATTENDEE_DISCONNECT_REASON Reason) : IRDPSRAPIAttendeeDisconnectInfo;
    }
}
