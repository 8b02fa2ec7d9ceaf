/*
 * Exposes a set of COM classes and interfaces to .NET, and relays the manager's COM
 * connection-point events to .NET delegates. The imported classes have no .NET bodies: the runtime
 * forwards each call to the underlying COM object. For events, the provider wraps the object's
 * IConnectionPointContainer. The first add looks up one connection point, and every added delegate
 * gets its own sink helper, which is advised on that point and stored with its cookie. A remove
 * finds the matching sink, unadvises it, and releases the point once no sinks remain; add and
 * remove both lock on the provider so the list, the point and the cookies change together.
 */
namespace Autodesk {
    /// <summary>
    /// One COM sink object per subscribed delegate. The connection point calls its
    /// _ICommCntrManagerEvents methods, and it relays each call to whichever delegate field the
    /// provider filled in. It is hidden in the type library and has no class interface, so COM sees
    /// only the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ICommCntrManagerEvents_SinkHelper : _ICommCntrManagerEvents {
        
        /// <summary>
        /// Set only by add_NewDataState. The constructor nulls all three delegate fields and each
        /// add fills in one, so a given sink relays exactly one of the three events.
        /// </summary>
        public _ICommCntrManagerEvents_NewDataStateEventHandler m_NewDataStateDelegate;
        
        /// <summary>
        /// Set only by add_OnState; it stays null on sinks created for the other two events.
        /// </summary>
        public _ICommCntrManagerEvents_OnStateEventHandler m_OnStateDelegate;
        
        /// <summary>
        /// Set only by add_OnDemandState; it stays null on sinks created for the other two events.
        /// </summary>
        public _ICommCntrManagerEvents_OnDemandStateEventHandler m_OnDemandStateDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise. The provider passes it back to Unadvise when
        /// this sink's delegate is removed, and it is 0 until the sink has been advised.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Every sink is advised on the same connection point, so every sink receives every event.
        /// A sink created for OnState, for example, has a null field here and ignores this call,
        /// which lets one sink type serve all three events. The int argument is passed through
        /// unchanged.
        /// </summary>
        public void NewDataState(int A_1) {
            if ((this.m_NewDataStateDelegate != null)) {
                this.m_NewDataStateDelegate(A_1);
            }
        }
        
        /// <summary>
        /// Same relay pattern with no argument: only a sink whose OnState field was set by
        /// add_OnState does anything here.
        /// </summary>
        public void OnState() {
            if ((this.m_OnStateDelegate != null)) {
                this.m_OnStateDelegate();
            }
        }
        
        /// <summary>
        /// Same relay pattern: sinks advised for the other two events ignore this callback.
        /// </summary>
        public void OnDemandState() {
            if ((this.m_OnDemandStateDelegate != null)) {
                this.m_OnDemandStateDelegate();
            }
        }
        
        /// <summary>
        /// Internal, so only the provider creates sinks. The fields start in the unadvised state,
        /// and the provider fills in the cookie and one delegate after Advise succeeds.
        /// </summary>
        internal _ICommCntrManagerEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_NewDataStateDelegate = null;
            this.m_OnStateDelegate = null;
            this.m_OnDemandStateDelegate = null;
        }
    }
    
    internal sealed partial class _ICommCntrManagerEvents_EventProvider : _ICommCntrManagerEvents_Event, System.IDisposable {
        
        /// <summary>
        /// The constructor argument cast to IConnectionPointContainer. It is used only by Init to
        /// find the event connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sinks currently advised, in the order they were added, covering all three events
        /// together. It is null before the first add and again after the last remove, which is why
        /// the remove methods check it for null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point for the event interface. Null here also means the provider is not yet
        /// set up: each add calls Init when it finds null, including after the last remove has
        /// reset it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the interface identified by the GUID below and starts
        /// an empty sink list. It runs under the caller's lock. If FindConnectionPoint throws,
        /// neither field is assigned, so the point stays null and the next add tries again.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The Guid(byte[]) constructor reads these 16 bytes in the Guid's in-memory field
            // order, not in the order of its dashed text form.
            System.Guid tempGuid = new System.Guid(new byte[] {
                        94,
                        213,
                        203,
                        186,
                        83,
                        244,
                        158,
                        77,
                        130,
                        23,
                        125,
                        81,
                        96,
                        91,
                        57,
                        251});
            // The ComTypes signature takes the interface ID by reference.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // A fresh list each time, because the last remove discarded the previous one along
            // with the point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Event add accessor. Each call advises a new sink, even for a delegate that is already
        /// subscribed. Adding the same handler twice therefore produces two sinks and two calls per
        /// event, and each remove takes out only one of them.
        /// </summary>
        public void add_NewDataState(_ICommCntrManagerEvents_NewDataStateEventHandler A_1) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // The sink is advised before its delegate is stored. A callback that arrives in
                // between finds a null field and is dropped.
                _ICommCntrManagerEvents_SinkHelper eventSink = new _ICommCntrManagerEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the sink never reaches the list, and the finally block still
                // releases the lock.
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_NewDataStateDelegate = A_1;
                // Stored so that remove can find the sink by its delegate and recover its cookie.
                this.m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                // Runs even when Init or Advise throws, so the provider's lock is never left held.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans the list for the first sink whose NewDataState delegate equals A_1, using delegate
        /// equality (same target and method), and removes only that sink. A null or empty list, no
        /// match, or a null A_1 all leave everything unchanged.
        /// </summary>
        public void remove_NewDataState(_ICommCntrManagerEvents_NewDataStateEventHandler A_1) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // helperNum is the count before removal. The loop breaks right after RemoveAt,
                    // so the shifted indices are never read.
                    int helperNum = this.m_aEventSinkHelpers.Count;
                    int helperCount = 0;
                    for (; (helperCount < helperNum); helperCount = (helperCount + 1)) {
                        _ICommCntrManagerEvents_SinkHelper eventSinkHelper = ((_ICommCntrManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[helperCount]));
                        // Skips sinks advised for the other two events, whose NewDataState field
                        // is null.
                        if ((eventSinkHelper.m_NewDataStateDelegate != null)) {
                            if ((eventSinkHelper.m_NewDataStateDelegate.Equals(A_1) == true)) {
                                this.m_aEventSinkHelpers.RemoveAt(helperCount);
                                // Unadvise with the stored cookie stops the source from calling
                                // this sink.
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // helperNum of 1 means this sink was the only one in the list,
                                // which is now empty. The COM reference to the point is released
                                // and both fields are reset, so the next add runs Init again.
                                // Example: after add A and add B the count is 2; removing A keeps
                                // the point, and removing B (helperNum 1) releases it. The count
                                // includes sinks for all three events.
                                if ((helperNum == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed, so a handler that was added
                                // twice needs two removes.
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                // Releases the lock even if Unadvise or ReleaseComObject throws.
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as add_NewDataState, but fills in the OnState field. It shares the sink
        /// list and connection point with the other two events.
        /// </summary>
        public void add_OnState(_ICommCntrManagerEvents_OnStateEventHandler A_1) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _ICommCntrManagerEvents_SinkHelper eventSink = new _ICommCntrManagerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_OnStateDelegate = A_1;
                this.m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same scan as remove_NewDataState, matching only the OnState field of each sink.
        /// </summary>
        public void remove_OnState(_ICommCntrManagerEvents_OnStateEventHandler A_1) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // A count taken across all events: the point is released here only when no
                    // sink of any kind remains.
                    int helperNum = this.m_aEventSinkHelpers.Count;
                    int helperCount = 0;
                    for (; (helperCount < helperNum); helperCount = (helperCount + 1)) {
                        _ICommCntrManagerEvents_SinkHelper eventSinkHelper = ((_ICommCntrManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[helperCount]));
                        // Sinks for NewDataState and OnDemandState have this field null and are
                        // skipped.
                        if ((eventSinkHelper.m_OnStateDelegate != null)) {
                            if ((eventSinkHelper.m_OnStateDelegate.Equals(A_1) == true)) {
                                this.m_aEventSinkHelpers.RemoveAt(helperCount);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Same release-and-reset as for NewDataState, so the next add of
                                // any event calls Init again.
                                if ((helperNum == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as add_NewDataState, but fills in the OnDemandState field on the new sink.
        /// </summary>
        public void add_OnDemandState(_ICommCntrManagerEvents_OnDemandStateEventHandler A_1) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _ICommCntrManagerEvents_SinkHelper eventSink = new _ICommCntrManagerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(eventSink, out cookie);
                eventSink.m_dwCookie = cookie;
                eventSink.m_OnDemandStateDelegate = A_1;
                this.m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same scan as the other removes, matching only the OnDemandState field. With no match,
        /// nothing is unadvised.
        /// </summary>
        public void remove_OnDemandState(_ICommCntrManagerEvents_OnDemandStateEventHandler A_1) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int helperNum = this.m_aEventSinkHelpers.Count;
                    int helperCount = 0;
                    // The loop ends at the first match because of the break below, so the
                    // shrinking list is never indexed past its end.
                    for (; (helperCount < helperNum); helperCount = (helperCount + 1)) {
                        _ICommCntrManagerEvents_SinkHelper eventSinkHelper = ((_ICommCntrManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[helperCount]));
                        if ((eventSinkHelper.m_OnDemandStateDelegate != null)) {
                            if ((eventSinkHelper.m_OnDemandStateDelegate.Equals(A_1) == true)) {
                                this.m_aEventSinkHelpers.RemoveAt(helperCount);
                                this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Releases the shared point only when this was the last sink of
                                // any event.
                                if ((helperNum == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only stores the container; no COM call happens until the first add. The cast throws
        /// InvalidCastException if the object does not implement IConnectionPointContainer.
        /// </summary>
        public _ICommCntrManagerEvents_EventProvider(object A_1) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(A_1));
        }

        /// <summary>
        /// Runs the provider's finalization logic directly, then SuppressFinalize stops the garbage
        /// collector from running it a second time.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Imported COM class: creating it creates the COM object with this GUID, and each extern
    /// member is carried out by that object. Each member repeats the DispId of the matching
    /// ICommCntrChannelCollection method, so late-bound and early-bound callers reach the same COM
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("58EBA754-8B22-4457-82D5-5AC734C1A88F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class CommCntrChannelCollectionClass : ICommCntrChannelCollection, CommCntrChannelCollection {
        /// <summary>
        /// The channel argument is marshalled as an IDispatch pointer, so it must be a COM-visible
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispChannel);
        
        /// <summary>
        /// The other collection is also passed as IDispatch; the int comes back unchanged from the
        /// COM method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Compare([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pExistingDispChannelCollection);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int HasPatchAvailable();
        
        /// <summary>
        /// Struct on a return value means a VARIANT, so the returned object holds whatever type the
        /// COM method put in it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object HasExtensionAvailable();
        
        /// <summary>
        /// All results come back through out parameters; pVarArrMessageIds is a VARIANT whose
        /// content is set by the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HasChannel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ChannelID, [System.Runtime.InteropServices.InAttribute()] bool bGetMessageIds, out bool bHasChannel, out bool bSignedUp, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pVarArrMessageIds);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Update([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pExistingDispChannelCollection);
        
        /// <summary>
        /// Both strings are marshalled as BSTRs; a null string becomes a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attrValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetAttributeByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attrName);
        
        /// <summary>
        /// The class has no .NET fields, so any iteration position used with GetNextAttribute lives
        /// in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BeginAttributesIter();
        
        /// <summary>
        /// Both outputs are BSTRs returned by the COM object, arriving as .NET strings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNextAttribute([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string attrName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string attrValue);
        
        /// <summary>
        /// The name is sent as a BSTR; what happens for an unknown name is decided by the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attrName);
        
        /// <summary>
        /// The flag is marshalled as a COM boolean; the result is a VARIANT, like
        /// HasExtensionAvailable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetExtensionProductGUIDs([System.Runtime.InteropServices.InAttribute()] bool bUninstalledExtensionsOnly);
    }

    /// <summary>
    /// Imported COM class with a single member, which forwards to the matching
    /// ICommCntrContentCollection method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("40E03AF6-8366-4971-8DE5-CA5D1A182B16")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class CommCntrContentCollectionClass : ICommCntrContentCollection, CommCntrContentCollection {
        /// <summary>
        /// The content argument is marshalled as an IDispatch pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispContent);
    }

    /// <summary>
    /// Imported COM class that forwards to the ICommCntrController methods with the same DispIds.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("801252FA-5A5C-46C2-B58C-B943A392FA7C")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class CommCntrControllerClass : ICommCntrController, CommCntrController {
        /// <summary>
        /// The COM boolean result is converted to a .NET bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsOnNetwork();
        
        /// <summary>
        /// The returned COM interface pointer is wrapped in a runtime callable wrapper typed as
        /// CommCntrManager.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CommCntrManager GetCommCntrManager([System.Runtime.InteropServices.InAttribute()] int ProcessId);
        
        /// <summary>
        /// Takes the same process ID that GetCommCntrManager takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DestroyCommCntrManager(int ProcessId);
        
        /// <summary>
        /// The level is a 16-bit value, and both strings are sent as BSTRs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LogMessage([System.Runtime.InteropServices.InAttribute()] short MsgLogLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string CallerId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Message);
        
        /// <summary>
        /// Both counts are returned only through the out parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DestroyDeadManagers(out int pLiveManagerCount, out int pDeadManagerCount);
    }

    /// <summary>
    /// Imported COM class for the manager. ComSourceInterfaces names its event source interface as
    /// a null-separated list, with the double null ending the list. Implementing
    /// _ICommCntrManagerEvents_Event is what lets .NET code use += on the three events below.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Autodesk._ICommCntrManagerEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("0D36CFC8-E9A5-4A1F-98EE-7B74760E9782")]
    public class CommCntrManagerClass : ICommCntrManager, CommCntrManager, _ICommCntrManagerEvents_Event {
        /// <summary>
        /// Declared extern: the runtime's COM interop supplies the add and remove accessors for
        /// this imported class.
        /// </summary>
        public virtual extern event _ICommCntrManagerEvents_NewDataStateEventHandler NewDataState;
        
        /// <summary>
        /// Extern event like NewDataState; its handler takes no arguments.
        /// </summary>
        public virtual extern event _ICommCntrManagerEvents_OnStateEventHandler OnState;
        
        /// <summary>
        /// Extern event like OnState; its handler also takes no arguments.
        /// </summary>
        public virtual extern event _ICommCntrManagerEvents_OnDemandStateEventHandler OnDemandState;
        
        /// <summary>
        /// Forwards to the ICommCntrManager method with DispId 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveCADMgrSetting();
        
        /// <summary>
        /// Both flags go in as COM booleans; the result is a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetChannelsAndContents([System.Runtime.InteropServices.InAttribute()] bool bWithContents, [System.Runtime.InteropServices.InAttribute()] bool bSignedUpChannelsOnly);
        
        /// <summary>
        /// The int is passed through with no range check on the .NET side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StartDataPollingThread([System.Runtime.InteropServices.InAttribute()] int delayMinutes);
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StopDataPollingThread();
        
        /// <summary>
        /// Both arguments are passed by value as VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SignupChannels([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ChannelIds, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SignupStatuses);
        
        /// <summary>
        /// Takes no arguments; the work is done entirely by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PollDataNow();
        
        /// <summary>
        /// Type goes in as an int and ProductCode as a BSTR; the int result is returned as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int MsiCanInstall([System.Runtime.InteropServices.InAttribute()] int Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProductCode);
    }

    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this imported interface as dual.
    /// The order of its members therefore gives the vtable slots that follow IDispatch, and members
    /// must not be reordered, inserted or removed.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2457A4F8-5B08-4D23-A5D7-38D38E1501BC")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface ICommCntrChannelCollection {
        
        /// <summary>
        /// DispId 1 here matches the DispId on the class's Add method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispChannel);
        
        /// <summary>
        /// The other collection is passed as an IDispatch pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Compare([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pExistingDispChannelCollection);
        
        /// <summary>
        /// Takes no arguments; the COM method supplies the int result directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int HasPatchAvailable();
        
        /// <summary>
        /// Returns a VARIANT, like the other Struct-marshalled results.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object HasExtensionAvailable();
        
        /// <summary>
        /// Fifth in vtable order; the three trailing parameters are outputs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HasChannel([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ChannelID, [System.Runtime.InteropServices.InAttribute()] bool bGetMessageIds, out bool bHasChannel, out bool bSignedUp, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pVarArrMessageIds);
        
        /// <summary>
        /// The collection argument is passed as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pExistingDispChannelCollection);
        
        /// <summary>
        /// Both strings are marshalled as BSTRs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attrValue);
        
        /// <summary>
        /// Returns a BSTR, which arrives as a .NET string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetAttributeByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attrName);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void BeginAttributesIter();
        
        /// <summary>
        /// Both strings are returned as BSTR out parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetNextAttribute([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string attrName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string attrValue);
        
        /// <summary>
        /// The name is sent as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string attrName);
        
        /// <summary>
        /// Last slot in this interface's vtable order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetExtensionProductGUIDs([System.Runtime.InteropServices.InAttribute()] bool bUninstalledExtensionsOnly);
    }

    /// <summary>
    /// Dual interface with a single method; its order rules are the same as
    /// ICommCntrChannelCollection's.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("94DBB803-CDF4-481E-8EC7-FBA1F5DC26E5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface ICommCntrContentCollection {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispContent);
    }

    /// <summary>
    /// Dual interface; its member order must match the COM vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7CF0C9D5-D5B1-44A6-BE1E-D3D14D5C5F60")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface ICommCntrController {
        
        /// <summary>
        /// First slot after IDispatch in vtable order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsOnNetwork();
        
        /// <summary>
        /// The result is marshalled as a COM interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CommCntrManager GetCommCntrManager([System.Runtime.InteropServices.InAttribute()] int ProcessId);
        
        /// <summary>
        /// Takes a process ID and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DestroyCommCntrManager(int ProcessId);
        
        /// <summary>
        /// Both text arguments are BSTRs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LogMessage([System.Runtime.InteropServices.InAttribute()] short MsgLogLevel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string CallerId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Message);
        
        /// <summary>
        /// Two ints are returned through out parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DestroyDeadManagers(out int pLiveManagerCount, out int pDeadManagerCount);
    }

    /// <summary>
    /// Dual interface; none of the shown classes implements it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("07ADDC36-6450-4661-A6C4-DED6453A004B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface ICommCntrMaintenancePatch {
        
        /// <summary>
        /// StatusString is passed in and out. Whatever the COM method writes replaces the caller's
        /// string, and vArrInputData is sent as a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short IsUpToDate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProductMsiGUID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vArrInputData, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string StatusString);
        
        /// <summary>
        /// Both strings are BSTRs; the short result comes straight from COM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short ApplyPatch([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProductMsiGUID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string PatchURL);
    }

    /// <summary>
    /// Dual interface implemented by CommCntrManagerClass; its member order must match the COM
    /// vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F84CCCC-9E6D-48A0-8728-5D7853EE0E7B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface ICommCntrManager {
        
        /// <summary>
        /// First slot after IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveCADMgrSetting();
        
        /// <summary>
        /// Returns a VARIANT built from the two flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetChannelsAndContents([System.Runtime.InteropServices.InAttribute()] bool bWithContents, [System.Runtime.InteropServices.InAttribute()] bool bSignedUpChannelsOnly);
        
        /// <summary>
        /// The delay goes in as an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StartDataPollingThread([System.Runtime.InteropServices.InAttribute()] int delayMinutes);
        
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopDataPollingThread();
        
        /// <summary>
        /// Both parameters are VARIANTs passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SignupChannels([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object ChannelIds, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SignupStatuses);
        
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PollDataNow();
        
        /// <summary>
        /// Last slot; it returns an int from the COM method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int MsiCanInstall([System.Runtime.InteropServices.InAttribute()] int Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProductCode);
    }
}
