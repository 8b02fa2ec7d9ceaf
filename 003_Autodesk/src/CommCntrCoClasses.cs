namespace Autodesk {
    
    
    /// <summary>
    /// Coclass interface of the manager. It carries the GUID of ICommCntrManager, and
    /// "new CommCntrManager()" creates a CommCntrManagerClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F84CCCC-9E6D-48A0-8728-5D7853EE0E7B")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(CommCntrManagerClass))]
    public interface CommCntrManager : ICommCntrManager, _ICommCntrManagerEvents_Event {
    }
    
    /// <summary>
    /// Coclass interface of the controller, with the GUID of ICommCntrController.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7CF0C9D5-D5B1-44A6-BE1E-D3D14D5C5F60")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(CommCntrControllerClass))]
    public interface CommCntrController : ICommCntrController {
    }
    
    /// <summary>
    /// Coclass interface of the channel collection, with the GUID of ICommCntrChannelCollection.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2457A4F8-5B08-4D23-A5D7-38D38E1501BC")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(CommCntrChannelCollectionClass))]
    public interface CommCntrChannelCollection : ICommCntrChannelCollection {
    }
    
    /// <summary>
    /// Coclass interface of the content collection, with the GUID of ICommCntrContentCollection.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("94DBB803-CDF4-481E-8EC7-FBA1F5DC26E5")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(CommCntrContentCollectionClass))]
    public interface CommCntrContentCollection : ICommCntrContentCollection {
    }
}
