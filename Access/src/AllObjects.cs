/*
 * Declares managed views of COM collection objects so that .NET code can create them and walk
 * their items with foreach. Each class here is a ComImport coclass with its own CLSID. Each
 * implements AllObjects plus one empty interface derived from it, and exposes a single extern
 * GetEnumerator that the runtime forwards to the COM object. AllObjects is the dual interface they
 * share. Its enumerator is bound to dispatch id -4, the standard new-enum member, and the
 * IEnumVARIANT it returns is marshaled as an IEnumerator. No call order is needed: create or
 * obtain an instance, then enumerate it.
 */
namespace Access {
    
    
    /// <summary>
    /// Creating this class with new asks COM for an instance of the coclass whose CLSID is the Guid
    /// below. ClassInterfaceType.None stops the runtime from building a class interface, so callers
    /// reach the object only through AllObjects, AllDataAccessPages or IEnumerable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c818-3cfd-11d1-98bc-006008197d41")]
    public class AllDataAccessPagesClass : AllObjects, AllDataAccessPages, System.Collections.IEnumerable {
        
        /// <summary>
        /// This method has no managed body: InternalCall together with ComImport makes the runtime
        /// forward the call to the COM object. Dispatch id -4 marks the collection's enumerator
        /// member, and FRestricted hides it from type browsers. The custom marshaler wraps the
        /// returned IEnumVARIANT so that each MoveNext pulls the next item from it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// This class has the same shape as AllDataAccessPagesClass and differs only in its CLSID and
    /// in the empty AllDatabaseDiagrams interface it adds. FCanCreate records that COM clients may
    /// create it directly.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c821-3cfd-11d1-98bc-006008197d41")]
    public class AllDatabaseDiagramsClass : AllObjects, AllDatabaseDiagrams, System.Collections.IEnumerable {
        
        /// <summary>
        /// For example, foreach over an instance calls this method, gets back a wrapped
        /// IEnumVARIANT and receives each item as object, so callers must cast the items
        /// themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// The Guid must match a CLSID the COM server registers. If no class is registered under it,
    /// new throws a COMException instead of returning an object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c813-3cfd-11d1-98bc-006008197d41")]
    public class AllFormsClass : AllObjects, AllForms, System.Collections.IEnumerable {
        
        /// <summary>
        /// The marshaler type is named by an assembly-qualified string, so it is resolved at run
        /// time when the return value is first marshaled. If that assembly cannot be loaded, the
        /// call throws instead of returning an enumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Like the other classes, it adds nothing beyond the enumerator, so any access to individual
    /// items goes through what the enumerator yields.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c815-3cfd-11d1-98bc-006008197d41")]
    public class AllMacrosClass : AllObjects, AllMacros, System.Collections.IEnumerable {
        
        /// <summary>
        /// foreach calls this method implicitly through IEnumerable. An empty COM collection yields
        /// an enumerator whose first MoveNext returns false, so the loop body never runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// The CLSID differs from the sibling classes only in a few hex digits, so copying a
    /// declaration to add a new collection must also change the Guid, or new would create the wrong
    /// coclass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c816-3cfd-11d1-98bc-006008197d41")]
    public class AllModulesClass : AllObjects, AllModules, System.Collections.IEnumerable {
        
        /// <summary>
        /// virtual lets a call made through the class reference dispatch to the same COM member
        /// that a call through AllObjects reaches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// This is the dual interface shared by every collection class in this file. FDual lets COM
    /// clients call it through the vtable or through IDispatch, and FDispatchable marks it as
    /// automation-compatible. It derives from IEnumerable, so instances work with foreach and Cast.
    /// Its member uses new to hide IEnumerable.GetEnumerator, so the declaration carrying dispatch
    /// id -4 and the custom marshaler is the one bound to the COM interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Runtime.InteropServices.GuidAttribute("ddbd4001-44d5-11d1-98c0-006008197d41")]
    public interface AllObjects : System.Collections.IEnumerable {
        
        /// <summary>
        /// Gets the enumerator for this collection
        /// </summary>
        /// <returns>IEnumerator</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    // The interface of each collection class in this file (AllFormsClass implements AllForms, and
    // so on); each is AllObjects and adds no member.
    public interface AllForms : AllObjects { }
    /// <summary>
    /// Code can take AllReports to require the reports collection in particular while still passing
    /// it anywhere AllObjects is accepted.
    /// </summary>
    public interface AllReports : AllObjects { }
    public interface AllMacros : AllObjects { }
    public interface AllModules : AllObjects { }
    /// <summary>
    /// The interface of AllQueriesClass. Because it declares nothing, casting an AllObjects to it
    /// gives no extra members, only the narrower type.
    /// </summary>
    public interface AllQueries : AllObjects { }
    public interface AllTables : AllObjects { }
    public interface AllViews : AllObjects { }
    public interface AllStoredProcedures : AllObjects { }
    public interface AllDatabaseDiagrams : AllObjects { }
    /// <summary>
    /// The last of the ten empty collection interfaces; the ten coclasses in this file each
    /// implement exactly one of them.
    /// </summary>
    public interface AllDataAccessPages : AllObjects { }
    
    /// <summary>
    /// This class follows the same pattern, with its own CLSID: it lists AllObjects and AllQueries,
    /// and IEnumerable comes with them, so all three casts succeed on an instance.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c81c-3cfd-11d1-98bc-006008197d41")]
    public class AllQueriesClass : AllObjects, AllQueries, System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch id -4 lets late-bound callers find the enumerator by id rather than by name.
        /// The custom marshaler turns the IEnumVARIANT that comes back into an IEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// The coclass for AllReports. The object is created through COM, so its lifetime is managed by
    /// the runtime callable wrapper rather than by a managed constructor.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c814-3cfd-11d1-98bc-006008197d41")]
    public class AllReportsClass : AllObjects, AllReports, System.Collections.IEnumerable {
        
        /// <summary>
        /// Each call returns a new enumerator from the COM object, so two loops over the same
        /// collection do not share a position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Apart from its CLSID and the AllStoredProcedures interface, this class is identical to the
    /// others.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c820-3cfd-11d1-98bc-006008197d41")]
    public class AllStoredProceduresClass : AllObjects, AllStoredProcedures, System.Collections.IEnumerable {
        
        /// <summary>
        /// InternalCall marks the body as supplied by the runtime, which is why the method is
        /// extern and has no code here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Instances are reached through AllObjects, AllTables or IEnumerable. Because
    /// ClassInterfaceType.None is set, no class interface is generated for COM callers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c81b-3cfd-11d1-98bc-006008197d41")]
    public class AllTablesClass : AllObjects, AllTables, System.Collections.IEnumerable {
        
        /// <summary>
        /// The return attribute applies the custom marshaler, so the value comes back as an
        /// IEnumerator rather than the raw COM enumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// The last coclass here; it pairs with the AllViews interface and shares every other attribute
    /// with its siblings.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("08f6c81e-3cfd-11d1-98bc-006008197d41")]
    public class AllViewsClass : AllObjects, AllViews, System.Collections.IEnumerable {
        
        /// <summary>
        /// Items yielded by the enumerator arrive as object, and their COM type decides what they
        /// can be cast to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
}
