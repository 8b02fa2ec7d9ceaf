namespace Autodesk {
    
    
    /// <summary>
    /// .NET view of the _ICommCntrManagerEvents source interface. Subscribing to one of its events
    /// goes through _ICommCntrManagerEvents_EventProvider, which advises a sink on the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_ICommCntrManagerEvents), typeof(_ICommCntrManagerEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _ICommCntrManagerEvents_Event {
        
        event _ICommCntrManagerEvents_NewDataStateEventHandler NewDataState;
        
        event _ICommCntrManagerEvents_OnStateEventHandler OnState;
        
        event _ICommCntrManagerEvents_OnDemandStateEventHandler OnDemandState;
    }
}
