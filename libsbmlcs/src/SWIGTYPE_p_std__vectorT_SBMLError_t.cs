/*
 * Holds an opaque native pointer in a HandleRef that can be passed to unmanaged calls, with a
 * static accessor that turns a null wrapper into a zero handle.
 */
namespace libsbmlcs

{
public class SWIGTYPE_p_std__vectorT_SBMLError_t {
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_SBMLError_t(System.IntPtr cPtr, bool futureUse) {
    // Using this as the HandleRef wrapper keeps the object from being collected while a native
    // call that receives the handle is running.
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_SBMLError_t() {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(SWIGTYPE_p_std__vectorT_SBMLError_t obj) {
    // A null obj yields a handle to IntPtr.Zero.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }
}

}
