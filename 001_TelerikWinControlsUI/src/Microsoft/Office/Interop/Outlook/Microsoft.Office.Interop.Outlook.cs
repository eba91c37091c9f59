/*
 * Declares COM interop interfaces for Outlook action and address-entry objects, so that managed
 * code can call them through the runtime-callable wrapper. Each interface is matched to its COM
 * counterpart by its Guid, and each member by its DispId. No InterfaceType attribute is given, so
 * the interfaces default to dual and vtable calls bind in declaration order: members must not be
 * reordered, nor added or removed in the middle. The collections hand out Action and AddressEntry
 * objects, and any of these objects can reach back through Parent, Session and Application.
 * Strings travel as BSTRs, object parameters as VARIANTs, and returned objects as interface or
 * IDispatch pointers.
 */
namespace Microsoft.Office.Interop.Outlook {
  using System;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// Casting a wrapper to Action asks the COM object for the interface with this Guid. An object
  /// that lacks that interface makes the cast throw InvalidCastException, so the Guid must stay
  /// exactly as written.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("00063043-0000-0000-C000-000000000046")]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
  public interface Action {
    
    /// <summary>
    /// Application, Class, Session and Parent carry the same dispatch identifiers in all three
    /// interfaces, so late-bound code can read them the same way on any of these objects.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
    Microsoft.Office.Interop.Outlook.Application Application {
      // InternalCall leaves the accessor body to the runtime, which forwards the call through the
      // COM wrapper. The returned pointer is wrapped as the Application interface.
      [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Enumeration results come back as plain values, so this getter needs no MarshalAs attribute,
    /// unlike the object-typed members around it.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(61450)]
    Microsoft.Office.Interop.Outlook.OlObjectClass Class {
      [global::System.Runtime.InteropServices.DispIdAttribute(61450)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// The NameSpace comes back wrapped as an interface pointer, in the same way as Application.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(61451)]
    Microsoft.Office.Interop.Outlook.NameSpace Session {
      [global::System.Runtime.InteropServices.DispIdAttribute(61451)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Parent is typed only as object and marshaled as IDispatch, so which kind of container comes
    /// back is not fixed by this declaration. Callers must cast it or late-bind against it.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
    object Parent {
      [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// CopyLike can be read and written. Its getter and setter share one dispatch identifier, and
    /// the setter's In attribute marks the value as flowing only into the COM object.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(100)]
    Microsoft.Office.Interop.Outlook.OlActionCopyLike CopyLike {
      [global::System.Runtime.InteropServices.DispIdAttribute(100)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [global::System.Runtime.InteropServices.DispIdAttribute(100)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: global::System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// With no MarshalAs attribute, this bool crosses the COM boundary in the COM default form,
    /// VARIANT_BOOL, in both directions.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(103)]
    bool Enabled {
      [global::System.Runtime.InteropServices.DispIdAttribute(103)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [global::System.Runtime.InteropServices.DispIdAttribute(103)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: global::System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// Strings are marshaled as BSTRs both ways: through the return MarshalAs on the getter and the
    /// param MarshalAs on the setter. Name and Prefix below follow the same pattern.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(26)]
    string MessageClass {
      [global::System.Runtime.InteropServices.DispIdAttribute(26)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [global::System.Runtime.InteropServices.DispIdAttribute(26)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: global::System.Runtime.InteropServices.InAttribute()]
      [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// Name, like every property here, is read from and written to the COM object on each access,
    /// with no managed field behind it.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(12289)]
    string Name {
      [global::System.Runtime.InteropServices.DispIdAttribute(12289)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [global::System.Runtime.InteropServices.DispIdAttribute(12289)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: global::System.Runtime.InteropServices.InAttribute()]
      [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    [global::System.Runtime.InteropServices.DispIdAttribute(61)]
    string Prefix {
      [global::System.Runtime.InteropServices.DispIdAttribute(61)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [global::System.Runtime.InteropServices.DispIdAttribute(61)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: global::System.Runtime.InteropServices.InAttribute()]
      [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
      set;
    }
    
    /// <summary>
    /// ReplyStyle, ResponseStyle and ShowOn each read and write a single enumeration value under
    /// their own dispatch identifier.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(101)]
    Microsoft.Office.Interop.Outlook.OlActionReplyStyle ReplyStyle {
      [global::System.Runtime.InteropServices.DispIdAttribute(101)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [global::System.Runtime.InteropServices.DispIdAttribute(101)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: global::System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    [global::System.Runtime.InteropServices.DispIdAttribute(102)]
    Microsoft.Office.Interop.Outlook.OlActionResponseStyle ResponseStyle {
      [global::System.Runtime.InteropServices.DispIdAttribute(102)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [global::System.Runtime.InteropServices.DispIdAttribute(102)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: global::System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// ShowOn keeps the same getter and setter shape as the two enumeration properties before it.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(105)]
    Microsoft.Office.Interop.Outlook.OlActionShowOn ShowOn {
      [global::System.Runtime.InteropServices.DispIdAttribute(105)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
      [global::System.Runtime.InteropServices.DispIdAttribute(105)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [param: global::System.Runtime.InteropServices.InAttribute()]
      set;
    }
    
    /// <summary>
    /// PreserveSig is not set, so a failing HRESULT from the COM side is raised as a managed
    /// exception rather than returned. This holds for Delete and for every other member here.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(108)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Delete();
    
    /// <summary>
    /// Execute returns whatever the COM object gives back as an IDispatch pointer, typed only as
    /// object, so callers must cast or late-bind to use it.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(106)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    object Execute();
  }
  
  /// <summary>
  /// Actions inherits IEnumerable, so a foreach over it is possible. Count, the indexer, Add and
  /// Remove all act on the same collection held by the COM object.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("0006303E-0000-0000-C000-000000000046")]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
  public interface Actions : System.Collections.IEnumerable {
    
    /// <summary>
    /// The four shared members repeat the Action layout exactly, including their dispatch
    /// identifiers.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
    Microsoft.Office.Interop.Outlook.Application Application {
      [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    [global::System.Runtime.InteropServices.DispIdAttribute(61450)]
    Microsoft.Office.Interop.Outlook.OlObjectClass Class {
      [global::System.Runtime.InteropServices.DispIdAttribute(61450)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    [global::System.Runtime.InteropServices.DispIdAttribute(61451)]
    Microsoft.Office.Interop.Outlook.NameSpace Session {
      [global::System.Runtime.InteropServices.DispIdAttribute(61451)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
    object Parent {
      [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Count is read-only and is asked of the COM object each time it is read.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(80)]
    int Count {
      [global::System.Runtime.InteropServices.DispIdAttribute(80)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Dispatch identifier 0 makes the indexer the object's default member in COM. The index is
    /// passed as a VARIANT, so the COM object, not this declaration, decides which key types it
    /// accepts and whether counting starts at zero or one.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(0)]
    Microsoft.Office.Interop.Outlook.Action this[[global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
      [global::System.Runtime.InteropServices.DispIdAttribute(0)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Add takes no arguments and returns the new Action as an interface pointer, ready for its
    /// properties to be set.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(100)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    Microsoft.Office.Interop.Outlook.Action Add();
    
    /// <summary>
    /// Remove takes a plain int rather than the VARIANT the indexer accepts, so entries can be
    /// removed only by position.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(82)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Remove([global::System.Runtime.InteropServices.InAttribute()] int Index);
  }
  
  /// <summary>
  /// AddressEntries uses the same layout as Actions: the shared members, Count and a VARIANT-keyed
  /// indexer, plus members for adding, stepping through and sorting entries.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("0006304A-0000-0000-C000-000000000046")]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
  public interface AddressEntries : System.Collections.IEnumerable {
    
    [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
    Microsoft.Office.Interop.Outlook.Application Application {
      [global::System.Runtime.InteropServices.DispIdAttribute(61440)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    [global::System.Runtime.InteropServices.DispIdAttribute(61450)]
    Microsoft.Office.Interop.Outlook.OlObjectClass Class {
      [global::System.Runtime.InteropServices.DispIdAttribute(61450)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    [global::System.Runtime.InteropServices.DispIdAttribute(61451)]
    Microsoft.Office.Interop.Outlook.NameSpace Session {
      [global::System.Runtime.InteropServices.DispIdAttribute(61451)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
    object Parent {
      [global::System.Runtime.InteropServices.DispIdAttribute(61441)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Count uses the same dispatch identifier here as in Actions.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(80)]
    int Count {
      [global::System.Runtime.InteropServices.DispIdAttribute(80)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// The indexer takes the same VARIANT index as the Actions indexer and yields an AddressEntry.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(0)]
    Microsoft.Office.Interop.Outlook.AddressEntry this[[global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
      [global::System.Runtime.InteropServices.DispIdAttribute(0)]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// RawTable returns a bare IUnknown pointer typed as object. Nothing in this declaration says
    /// which interfaces that object supports, so the caller must query for them.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(90)]
    object RawTable {
      [global::System.Runtime.InteropServices.DispIdAttribute(90)]
      [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
      [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    /// Type is required, while Name and Address are optional VARIANT parameters. C# callers may
    /// leave them out or pass Type.Missing, which reaches the COM side as a missing argument rather
    /// than as null. The new entry comes back wrapped as an AddressEntry.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(95)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    Microsoft.Office.Interop.Outlook.AddressEntry Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Type, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Name, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Address);
    
    /// <summary>
    /// GetFirst, GetLast, GetNext and GetPrevious take no position argument, so the position they
    /// move from is kept inside the COM object and is shared by every reference to that same
    /// object.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(86)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    Microsoft.Office.Interop.Outlook.AddressEntry GetFirst();
    
    [global::System.Runtime.InteropServices.DispIdAttribute(88)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    Microsoft.Office.Interop.Outlook.AddressEntry GetLast();
    
    /// <summary>
    /// GetNext and GetPrevious step from that stored position, so interleaved walks over one
    /// collection affect each other.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(87)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    Microsoft.Office.Interop.Outlook.AddressEntry GetNext();
    
    [global::System.Runtime.InteropServices.DispIdAttribute(89)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    Microsoft.Office.Interop.Outlook.AddressEntry GetPrevious();
    
    /// <summary>
    /// Both Sort arguments are optional VARIANTs, so C# callers can leave out either one. How an
    /// omitted argument is treated is up to the COM object.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(97)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Sort([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Property, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Order);
  }
}
