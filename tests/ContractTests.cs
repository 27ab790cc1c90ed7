/*
 * Pins the interop declarations to the type library by reflection: interface GUIDs, the order and
 * DispId of each accessor, raw enum values, the default member of the disconnect info, and the
 * scope and name on every event delegate. A renamed, reordered or renumbered member makes one of
 * these checks fail.
 */
namespace RDPCOMAPILib.Tests
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Xunit;

    public class ContractTests
    {
        /// <summary>
        /// Sorts methods by metadata token, which follows declaration order, and renders each as
        /// name@DispId, such as get_Id@201; a method with no DispId attribute makes the Value read
        /// throw NullReferenceException.
        /// </summary>
        private static string[] DispIds(Type type) => type.GetMethods().OrderBy(m => m.MetadataToken)
            .Select(m => m.Name + "@" + m.GetCustomAttribute<DispIdAttribute>().Value).ToArray();

        /// <summary>
        /// Takes each public static field's literal value in the order GetFields returns them;
        /// aliases such as MIN and MAX are separate fields, which is why CTRL_LEVEL yields eight
        /// values.
        /// </summary>
        private static int[] Values(Type type) => type.GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (int)f.GetRawConstantValue()).ToArray();

        [Fact] // who joined, granting control, ending one connection
        public void AttendeeKeepsLibraryGuidOrderAndDispIds()
        {
            Assert.Equal(new Guid("EC0671B3-1B78-4B80-A464-9132247543E3"), typeof(IRDPSRAPIAttendee).GUID);
            Assert.Equal(new[] { "get_Id@201", "get_RemoteName@243", "get_ControlLevel@242", "set_ControlLevel@242", "TerminateConnection@106" }, DispIds(typeof(IRDPSRAPIAttendee)));
            Assert.Equal(new[] { 0, 0, 1, 2, 3, 4, 5, 5 }, Values(typeof(CTRL_LEVEL)));
        }

        [Fact] // who left and why
        public void DisconnectInfoYieldsAttendeeByDefaultAndReason()
        {
            var info = typeof(IRDPSRAPIAttendeeDisconnectInfo);
            Assert.Equal("Attendee", info.GetCustomAttribute<DefaultMemberAttribute>().MemberName);
            Assert.Equal(new[] { "get_Attendee@0", "get_Reason@240" }, DispIds(info));
            // Attendee is typed as the empty RDPSRAPIAttendee interface, so the next check
            // requires it to carry the same GUID as IRDPSRAPIAttendee.
            Assert.Equal(typeof(RDPSRAPIAttendee), info.GetProperty("Attendee").PropertyType);
            Assert.Equal(typeof(IRDPSRAPIAttendee).GUID, typeof(RDPSRAPIAttendee).GUID);
            Assert.Equal(new[] { 0, 0, 1, 2, 2 }, Values(typeof(ATTENDEE_DISCONNECT_REASON)));
        }

        [Fact] // following a connection, receiving errors
        public void EventsMatchTheLibraryAndErrorInfoIsVariant()
        {
            // Counts every delegate type in the interop assembly, so adding any delegate there,
            // not only an event handler, changes the expected 8.
            var delegates = typeof(IRDPSRAPIAttendee).Assembly.GetTypes().Where(t => t.BaseType == typeof(MulticastDelegate)).ToArray();
            Assert.Equal(8, delegates.Length);
            foreach (var type in delegates)
            {
                var id = type.GetCustomAttribute<TypeIdentifierAttribute>();
                // Scope must be the type library GUID and Identifier the delegate's own full name.
                Assert.Equal(("cc802d05-ae07-4c15-b496-db9d22aa0a84", type.FullName), (id.Scope, id.Identifier));
            }

            var errorInfo = typeof(_IRDPSessionEvents_OnErrorEventHandler).GetMethod("Invoke").GetParameters()[0];
            Assert.Equal(UnmanagedType.Struct, errorInfo.GetCustomAttribute<MarshalAsAttribute>().Value);
        }
    }
}
