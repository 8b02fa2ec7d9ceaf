/*
 * Writes ETW events for the provider whose Guid is passed to the constructor, through the base
 * EventProvider. Each template method checks IsEnabled for the descriptor's level and keywords
 * and, if the event is off, returns true without writing. Otherwise it builds EventData blocks on
 * the stack that point at the payload values and returns the result of WriteEvent.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Diagnostics;

namespace Autodesk.AutoCAD.Diagnostics {

    using Guid = System.Guid;

    internal class EventProviderVersionTwo : System.Diagnostics.Eventing.EventProvider
    {
        internal EventProviderVersionTwo(Guid id) : base(id) { }

        internal unsafe bool TemplateEventDescriptor(ref System.Diagnostics.Eventing.EventDescriptor eventDescriptor)
        {
            if (!IsEnabled(eventDescriptor.Level, eventDescriptor.Keywords))
            {
                return true;
            }
            // A count of zero and a null pointer send the event with no payload.
            return WriteEvent(ref eventDescriptor, 0, null); 
        }

        /// <summary>
        /// This particular overload of the event with description 'OneIntEventTemplate' with the definition:
        /// '<data name="value" type="win:Int32"/>' which indicates one argument of type Int32 or int.
        /// </summary>
        internal unsafe bool TemplateOneIntEventTemplate(ref System.Diagnostics.Eventing.EventDescriptor eventDescriptor, Int32 data)
        {
            var userDataCount = 1;

            bool status = true;
            if (IsEnabled(eventDescriptor.Level, eventDescriptor.Keywords))
            {
                var userData = stackalloc EventData[userDataCount];
                // Points at the parameter's own stack slot, which stays valid until this method
                // returns, so WriteEvent can read it.
                userData->DataPointer = (ulong)&data;
                userData->Size = (uint)sizeof(Int32);

                status = WriteEvent(ref eventDescriptor, userDataCount, (IntPtr)userData);
            }
            return status;
        }

        /// <summary>
        /// This particular overload of the event with description 'TwoStringsEventTemplate' with the definition:
        /// '<data name="data1" type="win:UnicodeString"/><data name="data2" type="win:UnicodeString"/>' which indicates two arguments of type string
        /// </summary>
        internal unsafe bool TemplateTwoStringsEventTemplate(ref System.Diagnostics.Eventing.EventDescriptor eventDescriptor, String data1, String data2)
        {
            var userDataCount = 2;

            bool status = true;
            if (IsEnabled(eventDescriptor.Level, eventDescriptor.Keywords))
            {
                var userData = stackalloc EventData[userDataCount];
                // Sizes are in bytes of UTF-16 text and include the terminating null character: a
                // 3-character string gives (3 + 1) * 2 = 8.
                userData->Size = (uint)((data1.Length + 1) * 2);
                userData[1].Size = (uint)((data2.Length + 1) * 2);

                // Pinning stops the garbage collector from moving the strings while WriteEvent
                // reads the raw pointers, so the call must stay inside this block.
                fixed (char* pdata1 = data1, pdata2 = data2)
                {
                    userData->DataPointer = (ulong)pdata1;
                    userData[1].DataPointer = (ulong)pdata2;
                    status = WriteEvent(ref eventDescriptor, userDataCount, (IntPtr)userData);
                }
            }
            return status;
        }

        /// <summary>
        /// Mirrors the native event data descriptor: an 8-byte pointer, a 4-byte size and 4
        /// reserved bytes, 16 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        private struct EventData
        {
            [FieldOffset(0)]
            internal ulong DataPointer;
            [FieldOffset(8)]
            internal uint Size;
            [FieldOffset(12)]
            internal int Reserved;
        }
    }
}
