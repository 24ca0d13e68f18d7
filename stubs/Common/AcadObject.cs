// Stand-in for the interop of the CAD host's Common type library, which can't be had here:
// only the types and members that the structural interop library uses.
namespace Autodesk.AutoCAD.Interop.Common {
    using System.Runtime.InteropServices;
    
    public interface AcadObject {
    }
    
    /// <summary>
    /// The GUID is the IID that IAcadObjectEvents_EventProvider.Init looks up.
    /// </summary>
    [Guid("1F7BF7B4-BCC8-4670-840E-603F585257E9")]
    public interface IAcadObjectEvents {
        
        void Modified(AcadObject pObject);
    }
}
