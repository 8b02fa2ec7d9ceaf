/*
 * Routes the .NET events of _ICommCntrManagerEvents_Event to the COM connection point: each
 * explicit event accessor hands its delegate to the provider's add_ and remove_ methods. Finalize
 * tears down the connection point and its sink list while holding a lock on the provider.
 */
namespace Autodesk {
    
    
    internal sealed partial class _ICommCntrManagerEvents_EventProvider {
        
        /// <summary>
        /// An explicit implementation, so subscribing through the interface calls add_NewDataState
        /// rather than touching a field-backed event.
        /// </summary>
        event _ICommCntrManagerEvents_NewDataStateEventHandler _ICommCntrManagerEvents_Event.NewDataState {
            add { this.add_NewDataState(value); }
            remove { this.remove_NewDataState(value); }
        }
        
        event _ICommCntrManagerEvents_OnStateEventHandler _ICommCntrManagerEvents_Event.OnState {
            add { this.add_OnState(value); }
            remove { this.remove_OnState(value); }
        }
        
        event _ICommCntrManagerEvents_OnDemandStateEventHandler _ICommCntrManagerEvents_Event.OnDemandState {
            add { this.add_OnDemandState(value); }
            remove { this.remove_OnDemandState(value); }
        }
        
        /// <summary>
        /// Unadvises every sink still listed and releases the connection point. Both fields are
        /// null afterwards, so a later add starts again with Init.
        /// </summary>
#pragma warning disable 0465
        public void Finalize() {
            System.Threading.Monitor.Enter(this);
            try {
                // Copied to a local so that the field can be nulled while the release below still
                // reaches the object.
                System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = this.m_ConnectionPoint;
                if ((connectionPoint != null)) {
                    foreach (_ICommCntrManagerEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers) {
                        // The cookie stored when a sink was advised tells the connection point
                        // which advise to cancel.
                        connectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                    // The release comes last, after every Unadvise has used the connection point.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                }
            }
            finally {
                // The exit sits in finally, so an exception thrown by Unadvise does not leave the
                // provider locked.
                System.Threading.Monitor.Exit(this);
            }
        }
#pragma warning restore 0465
    }
}
