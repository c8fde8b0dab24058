/*
 * Defines the value types that describe Firestore documents, fields and request options, and the
 * functions that turn an array of Field values into the nested dictionaries of a document's JSON
 * body and into mask query strings. Field pairs a name with a FireType tag, a raw value and an
 * array element tag. documentField walks the fields and calls docValue on each; docValue picks the
 * JSON key with getType and builds nested shapes through arrValue, GeoPoint.getDict or
 * Map.getDict, and Map.getDict calls docValue again for each entry, so maps nest to any depth.
 * DocumentMask, UpdateMask and Mask wrap those results for callers, while the record and union
 * types carry value equality, hashing and ordering over their own fields.
 */
namespace FirestoreLib {
  /// <summary>
  /// Marked as an F# module, so every nested type and static function below is reached through
  /// FireDocument. The static functions at the end hold no state of their own; each call builds
  /// fresh dictionaries or strings from its arguments, so they can be called in any order and
  /// repeated without side effects on the inputs.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class FireDocument {
    /// <summary>
    /// A two-case result type: Success or Error, each holding one payload typed as object. The
    /// cases are nested subclasses of this abstract class; outside the assembly they are built
    /// through NewSuccess and NewError because every constructor is internal. Equality and hashing
    /// split on the case first and only then look at the payload, so a Success and an Error that
    /// hold equal payloads never compare equal and hash apart.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract class ResponseType : global::System.IEquatable<global::FirestoreLib.FireDocument.ResponseType>, global::System.Collections.IStructuralEquatable {
      /// <summary>
      /// Internal so that code outside the assembly cannot add a third subclass; Tag, Equals and
      /// GetHashCode below only tell Error from everything else, so they rely on Success and Error
      /// being the two cases in use.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ResponseType() {  }
      /// <summary>
      /// Case 0. Accepts any object, null included, and stores the reference it is given in a
      /// readonly field; nothing is checked or converted, so callers that read Item back must cast
      /// it to the type they put in.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      public static global::FirestoreLib.FireDocument.ResponseType NewSuccess(object item) {
        return new global::FirestoreLib.FireDocument.ResponseType.Success(item);
      }
      
      /// <summary>
      /// Answers by a runtime type test rather than by reading Tag, so it stays correct for any
      /// instance built through NewSuccess.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsSuccess {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this is global::FirestoreLib.FireDocument.ResponseType.Success; }
      }
      
      /// <summary>
      /// Case 1. Same contract as NewSuccess: the payload is kept exactly as passed, null allowed,
      /// and its meaning is left to the caller.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      public static global::FirestoreLib.FireDocument.ResponseType NewError(object item) {
        return new global::FirestoreLib.FireDocument.ResponseType.Error(item);
      }
      
      /// <summary>
      /// Type test against the Error subclass; for a valid instance it is the negation of
      /// IsSuccess.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsError {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this is global::FirestoreLib.FireDocument.ResponseType.Error; }
      }
      
      /// <summary>
      /// Derived from the runtime type instead of a stored field: an Error instance gives 1 and any
      /// other instance gives 0. These values line up with the UnionCase numbers in the attributes
      /// on NewSuccess (0) and NewError (1).
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this is global::FirestoreLib.FireDocument.ResponseType.Error ? (1) :(0);
        }
      }
      
      /// <summary>
      /// Called by the DebuggerDisplay attribute on the class to show the value in a debugger; it
      /// formats through F# structured %A printing, so the case name and payload appear together
      /// without opening the object.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ResponseType,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ResponseType,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
      }
      
      /// <summary>
      /// Returns the same F# structured %+A text as a plain string, so logging a response shows
      /// which case it is and its payload, e.g. an Error holding a string prints with the Error
      /// case name followed by that string.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ResponseType,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ResponseType,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.ResponseType>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Seeds the mix with the case number, then adds the payload's hash from the supplied
      /// comparer plus the shifted seed and a fixed constant. For Success the seed is 0, so
      /// (0&lt;&lt;6)+(0&gt;&gt;2) adds nothing and the result is the constant plus the payload
      /// hash; for Error the seed is 1, so (1&lt;&lt;6)+(1&gt;&gt;2) adds 64. Two responses with
      /// equal payloads but different cases therefore differ by 64 before wrapping, and int
      /// arithmetic wraps silently in the default unchecked context.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        int num1 = 0;
        if (this is global::FirestoreLib.FireDocument.ResponseType.Success) {
          global::FirestoreLib.FireDocument.ResponseType.Success success = ((global::FirestoreLib.FireDocument.ResponseType.Success) this);
          num1 = 0;
          num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, success.item) + ((num1 <<6) + (num1 >>2)));
          return num1;
        } else {
          global::FirestoreLib.FireDocument.ResponseType.Error error = ((global::FirestoreLib.FireDocument.ResponseType.Error) this);
          num1 = 1;
          num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, error.item) + ((num1 <<6) + (num1 >>2)));
          return num1;
        }
      }
      /// <summary>
      /// Routes through the comparer overload with F#'s generic equality comparer, so both hashing
      /// paths share one formula and payloads that implement structural equality hash by content.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Returns false for null or for any object that is not a ResponseType, then compares the two
      /// case numbers; only when both sides are the same case does it compare payloads, and it does
      /// so with the supplied comparer so a structural collection decides how nested values are
      /// matched.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        global::FirestoreLib.FireDocument.ResponseType other = (obj as global::FirestoreLib.FireDocument.ResponseType);
        if ((object) other == null) {
          return false;
        }
        if ((this is global::FirestoreLib.FireDocument.ResponseType.Error ? (1) :(0)) ==
            (other is global::FirestoreLib.FireDocument.ResponseType.Error ? (1) :(0))) {
          if (this is global::FirestoreLib.FireDocument.ResponseType.Success) {
            global::FirestoreLib.FireDocument.ResponseType.Success thisSuccess = ((global::FirestoreLib.FireDocument.ResponseType.Success) this);
            global::FirestoreLib.FireDocument.ResponseType.Success otherSuccess = ((global::FirestoreLib.FireDocument.ResponseType.Success) other);
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, thisSuccess.item, otherSuccess.item);
          } else {
            global::FirestoreLib.FireDocument.ResponseType.Error thisError = ((global::FirestoreLib.FireDocument.ResponseType.Error) this);
            global::FirestoreLib.FireDocument.ResponseType.Error otherError = ((global::FirestoreLib.FireDocument.ResponseType.Error) other);
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, thisError.item, otherError.item);
          }
        }
        return false;
      }
      /// <summary>
      /// Same case test as the comparer overload, but the payloads are compared with F#
      /// equivalence-relation equality, under which a NaN payload equals another NaN. A null
      /// argument yields false rather than throwing.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.ResponseType obj) {
        if ((object) obj == null) {
          return false;
        }
        if ((this is global::FirestoreLib.FireDocument.ResponseType.Error ? (1) :(0)) ==
            (obj is global::FirestoreLib.FireDocument.ResponseType.Error ? (1) :(0))) {
          if (this is global::FirestoreLib.FireDocument.ResponseType.Success) {
            global::FirestoreLib.FireDocument.ResponseType.Success thisSuccess = ((global::FirestoreLib.FireDocument.ResponseType.Success) this);
            global::FirestoreLib.FireDocument.ResponseType.Success otherSuccess = ((global::FirestoreLib.FireDocument.ResponseType.Success) obj);
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(thisSuccess.item, otherSuccess.item);
          }
          global::FirestoreLib.FireDocument.ResponseType.Error thisError = ((global::FirestoreLib.FireDocument.ResponseType.Error) this);
          global::FirestoreLib.FireDocument.ResponseType.Error otherError = ((global::FirestoreLib.FireDocument.ResponseType.Error) obj);
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(thisError.item, otherError.item);
        }
        return false;
      }
      /// <summary>
      /// Uses an as-cast so that any object of another type, or null, gives false instead of an
      /// InvalidCastException, then defers to the typed overload.
      /// </summary>
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.ResponseType other = (obj as global::FirestoreLib.FireDocument.ResponseType);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
      
      /// <summary>
      /// Case 0 of ResponseType. The payload sits in a readonly field set once by the constructor,
      /// so a Success cannot be changed after NewSuccess returns it; the debugger shows it through
      /// SuccessView instead of the hidden field.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::FirestoreLib.FireDocument.ResponseType.SuccessView))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class Success : global::FirestoreLib.FireDocument.ResponseType {
        /// <summary>
        /// Internal so that code outside the assembly goes through NewSuccess, which returns the
        /// value typed as the base class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Success(object item) : base() {
          this.item = item;
        }
        /// <summary>
        /// Public read-only view of the payload; it is typed object, so callers cast it to whatever
        /// type they stored.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public object Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item; }
        }
        
        /// <summary>
        /// Read directly by the base class's Equals and GetHashCode and by SuccessView, which is
        /// why it is internal rather than private; hidden from the debugger so the proxy's Item is
        /// shown instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly object item;
      }
      
      
      /// <summary>
      /// Case 1 of ResponseType, laid out exactly like Success. Because Tag, Equals and GetHashCode
      /// in the base class decide the case by testing for this subclass, any further case would
      /// need all three changed together.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::FirestoreLib.FireDocument.ResponseType.ErrorView))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class Error : global::FirestoreLib.FireDocument.ResponseType {
        /// <summary>
        /// Internal for the same reason as Success's constructor: outside code builds errors with
        /// NewError.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Error(object item) : base() {
          this.item = item;
        }
        /// <summary>
        /// Public read-only view of the error payload; its type is whatever the caller passed to
        /// NewError.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public object Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item; }
        }
        
        /// <summary>
        /// Read directly by the base class and by ErrorView; hidden from the debugger so only the
        /// proxy's Item is listed.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly object item;
      }
      
      /// <summary>
      /// Debugger proxy named on Success; when a Success is inspected the debugger lists this
      /// object's Item property in place of the hidden field.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class SuccessView {
        [global::System.Diagnostics.DebuggerNonUserCode]
        public SuccessView(global::FirestoreLib.FireDocument.ResponseType.Success obj) : base() { this._obj = obj; }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public object Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item; }
        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::FirestoreLib.FireDocument.ResponseType.Success _obj;
      }
      
      /// <summary>
      /// Debugger proxy named on Error; it plays the same role for Error that SuccessView plays for
      /// Success.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class ErrorView {
        [global::System.Diagnostics.DebuggerNonUserCode]
        public ErrorView(global::FirestoreLib.FireDocument.ResponseType.Error obj) : base() { this._obj = obj; }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public object Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item; }
        }
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::FirestoreLib.FireDocument.ResponseType.Error _obj;
      }
    }
    
    /// <summary>
    /// Record wrapping one string under the property name stringValue, the same key getType returns
    /// for FireType.StringValue. Equality, hashing and ordering all work on that string ordinally,
    /// and a null string is accepted: it orders before any non-null string, equals only another
    /// null, and hashes to the fixed constant alone.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class StringVal : global::System.IEquatable<global::FirestoreLib.FireDocument.StringVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.StringVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Internal and writable within the assembly. Equality and hashing read this field, so it
      /// must not change while the instance is stored as a key in a hashed collection, or lookups
      /// would no longer find it.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string stringData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string stringValue { get { return stringData; } }
      
      /// <summary>
      /// Stores the reference as passed; no null or content check happens here.
      /// </summary>
      public StringVal(string stringValue) {
        this.stringData = stringValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.StringVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.StringVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.StringVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// An instance compares greater than a null argument. Otherwise string.CompareOrdinal
      /// compares UTF-16 code units, so "B" (66) sorts before "a" (97), unlike culture-aware
      /// ordering, and a null string sorts before any non-null one. The first branch tests this
      /// against null, which an ordinary instance call never meets.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.StringVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        return string.CompareOrdinal(this.stringData, obj.stringData);
      }
      /// <summary>
      /// Casts the argument directly: a value of another type throws InvalidCastException, while
      /// null casts to a null StringVal and yields 1 from the typed overload.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.StringVal) obj);
      }
      /// <summary>
      /// Same cast and same ordinal result as the typed overload; the supplied comparer is not
      /// consulted because a string field needs no nested comparison.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.StringVal other = ((global::FirestoreLib.FireDocument.StringVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return string.CompareOrdinal(this.stringData, other.stringData);
      }
      
      /// <summary>
      /// Ignores the comparer and uses the string's own hash code, mixed once with the fixed
      /// constant; with a seed of 0 the shift terms add nothing, so the result is the constant plus
      /// the string hash.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        int num3 = (object) this.stringData != null ? this.stringData.GetHashCode() : 0;
        num1 = -1640531527 + (num3 + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Ordinal, case-sensitive match via string.Equals, so "Abc" and "abc" differ; an argument of
      /// another type or null gives false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.StringVal other = (obj as global::FirestoreLib.FireDocument.StringVal);
        if ((object) other == null) {
          return false;
        }
        return string.Equals(this.stringData, other.stringData);
      }
      /// <summary>
      /// Typed equality with the same ordinal rule; a null argument gives false.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.StringVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return string.Equals(this.stringData, obj.stringData);
      }
      /// <summary>
      /// As-cast first so non-StringVal arguments give false without throwing, then the typed
      /// overload decides.
      /// </summary>
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.StringVal other = (obj as global::FirestoreLib.FireDocument.StringVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping a DateTime under the key timestampValue. DateTime.Compare and
    /// DateTime.Equals look only at Ticks and ignore Kind, so a UTC value and a local value with
    /// the same tick count are equal and sort together even if they name different instants;
    /// callers that mix kinds should normalise before building these.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class DateVal : global::System.IEquatable<global::FirestoreLib.FireDocument.DateVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.DateVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::System.DateTime dateData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::System.DateTime timestampValue { get { return dateData; } }
      
      /// <summary>
      /// Stores the DateTime as passed; no conversion to UTC or any other kind happens here.
      /// </summary>
      public DateVal(global::System.DateTime timestampValue) {
        this.dateData = timestampValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.DateVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.DateVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.DateVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise the order is DateTime.Compare on ticks, giving -1, 0
      /// or 1.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.DateVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        return global::System.DateTime.Compare(this.dateData, obj.dateData);
      }
      /// <summary>
      /// Direct cast: a non-DateVal argument throws InvalidCastException, while null yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.DateVal) obj);
      }
      /// <summary>
      /// The comparer parameter is not used; a DateTime field needs no nested comparison, so the
      /// result matches the typed overload.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.DateVal other = ((global::FirestoreLib.FireDocument.DateVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return global::System.DateTime.Compare(this.dateData, other.dateData);
      }
      
      /// <summary>
      /// Hashes the DateTime through F#'s generic hasher with the supplied comparer, then adds the
      /// fixed constant; a zero seed means the shift terms contribute nothing.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTime>(comp, this.dateData) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Tick-based equality through DateTime.Equals; non-DateVal or null arguments give false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.DateVal other = (obj as global::FirestoreLib.FireDocument.DateVal);
        if ((object) other == null) {
          return false;
        }
        return global::System.DateTime.Equals(this.dateData, other.dateData);
      }
      /// <summary>
      /// Typed version of the same tick comparison; null gives false.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.DateVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return global::System.DateTime.Equals(this.dateData, obj.dateData);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.DateVal other = (obj as global::FirestoreLib.FireDocument.DateVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record pairing an int and a double under the keys integerValue and doubleValue. Ordering is
    /// lexicographic: the int decides first and the double only breaks ties, so (1, 9.5) sorts
    /// before (2, 0.0), and (2, 1.0) before (2, 3.0).
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class IntVal : global::System.IEquatable<global::FirestoreLib.FireDocument.IntVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.IntVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// First sort key; also mixed last into the hash.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int integerData;
      
      /// <summary>
      /// Second sort key; mixed first into the hash and compared with NaN-aware rules in the typed
      /// Equals.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double doubleData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public int integerValue { get { return integerData; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public double doubleValue { get { return doubleData; } }
      
      /// <summary>
      /// Stores both numbers as passed; nothing ties them to each other, so they may hold unrelated
      /// values.
      /// </summary>
      public IntVal(int integerValue, double doubleValue) {
        this.integerData = integerValue;
        this.doubleData = doubleValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.IntVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.IntVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.IntVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Compares the ints with &lt; and &gt; rather than by subtraction, so extreme pairs such as
      /// int.MinValue against int.MaxValue cannot overflow into the wrong sign. An unequal int
      /// returns at once; equal ints fall through to the double test.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.IntVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        int result;
        // Fetched before any comparison but only read in the final NaN branch.
        global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        int i0 = this.integerData;
        int i1 = obj.integerData;
        if (i0 < i1) {
          result = (-1);
        } else {
          result = i0 > i1 ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        // The doubles are tested with <, > and ==; all three are false only when at least one side
        // is NaN, and that case alone is handed to the F# generic comparer.
        double d1 = this.doubleData;
        double d2 = obj.doubleData;
        if (d1 < d2) {
          return (-1);
        }
        if (d1 > d2) {
          return 1;
        }
        if (d1 == d2) {
          return 0;
        }
        // Reached only when a NaN is involved; the F# generic comparer decides the order there
        // instead of the operators above.
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, d1, d2);
      }
      /// <summary>
      /// Direct cast: a non-IntVal argument throws InvalidCastException, while null yields 1 from
      /// the typed overload.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.IntVal) obj);
      }
      /// <summary>
      /// Same int-then-double order as the typed overload, except that the NaN branch uses the
      /// caller's comparer rather than F#'s default one.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.IntVal other = ((global::FirestoreLib.FireDocument.IntVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        int result;
        int i0 = this.integerData;
        int i1 = other.integerData;
        if (i0 < i1) {
          result = (-1);
        } else {
          result = i0 > i1 ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        double d1 = this.doubleData;
        double d2 = other.doubleData;
        if (d1 < d2) {
          return (-1);
        }
        if (d1 > d2) {
          return 1;
        }
        if (d1 == d2) {
          return 0;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, d1, d2);
      }
      
      /// <summary>
      /// Mixes the double first and the int second. Starting from 0, the first step gives the
      /// constant plus the double's hash; the second adds the int to that value shifted left by 6
      /// and right by 2, plus the constant. Swapping the two steps would change every hash value
      /// while keeping equal records hashing alike.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.doubleData) + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (this.integerData + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Compares the ints, then the doubles with ==, so a NaN double never matches here, not even
      /// another NaN, and 0.0 matches -0.0. The comparer parameter is not used.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.IntVal other = (obj as global::FirestoreLib.FireDocument.IntVal);
        if ((object) other == null) {
          return false;
        }
        if (this.integerData == other.integerData) {
          return this.doubleData == other.doubleData;
        }
        return false;
      }
      
      /// <summary>
      /// Typed equality with NaN handling: when the ints match and d1 == d2 fails, d1 != d1 is true
      /// only for NaN, and the result is then whether d2 is NaN too. So (1, NaN) equals (1, NaN)
      /// through this overload but not through the comparer overload above.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.IntVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        if (this.integerData == obj.integerData) {
          double d1 = this.doubleData;
          double d2 = obj.doubleData;
          if (d1 == d2) {
            return true;
          }
          if (d1 != d1) {
            return !(d2 == d2);
          }
          return false;
        }
        return false;
      }
      /// <summary>
      /// As-cast so a non-IntVal argument gives false, then the typed overload decides, including
      /// its NaN rule.
      /// </summary>
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.IntVal other = (obj as global::FirestoreLib.FireDocument.IntVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping one double under the key doubleValue. Ordering uses the numeric operators
    /// with a NaN fallback to the F# comparer, and the two Equals overloads treat NaN differently,
    /// as in IntVal.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class DoubleVal : global::System.IEquatable<global::FirestoreLib.FireDocument.DoubleVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.DoubleVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double doubleData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public double doubleValue { get { return doubleData; } }
      
      /// <summary>
      /// Stores the double as passed; NaN and infinities are accepted.
      /// </summary>
      public DoubleVal(double doubleValue) {
        this.doubleData = doubleValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.DoubleVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.DoubleVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.DoubleVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first. Then &lt;, &gt; and == decide; only when one side is NaN do all
      /// three fail, and the F# generic comparer takes over that case.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.DoubleVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        double d1 = this.doubleData;
        double d2 = obj.doubleData;
        if (d1 < d2) {
          return (-1);
        }
        if (d1 > d2) {
          return 1;
        }
        if (d1 == d2) {
          return 0;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, d1, d2);
      }
      /// <summary>
      /// Direct cast: a non-DoubleVal argument throws InvalidCastException, while null yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.DoubleVal) obj);
      }
      /// <summary>
      /// Same numeric tests as the typed overload; the caller's comparer is used only for the NaN
      /// case.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.DoubleVal other = ((global::FirestoreLib.FireDocument.DoubleVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        double d1 = this.doubleData;
        double d2 = other.doubleData;
        if (d1 < d2) {
          return (-1);
        }
        if (d1 > d2) {
          return 1;
        }
        if (d1 == d2) {
          return 0;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, d1, d2);
      }
      
      /// <summary>
      /// Hashes the double through F#'s generic hasher with the supplied comparer, then adds the
      /// fixed constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.doubleData) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Plain == on the doubles, so NaN matches nothing here while 0.0 and -0.0 match.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.DoubleVal other = (obj as global::FirestoreLib.FireDocument.DoubleVal);
        if ((object) other == null) {
          return false;
        }
        return this.doubleData == other.doubleData;
      }
      
      /// <summary>
      /// Typed equality where a NaN equals another NaN: d1 != d1 holds only for NaN, and then the
      /// result is whether d2 is also NaN.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.DoubleVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        double d1 = this.doubleData;
        double d2 = obj.doubleData;
        if (d1 == d2) {
          return true;
        }
        if (d1 != d1) {
          return !(d2 == d2);
        }
        return false;
      }
      /// <summary>
      /// As-cast, then the typed overload with its NaN rule.
      /// </summary>
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.DoubleVal other = (obj as global::FirestoreLib.FireDocument.DoubleVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping one string under the key referenceValue, matching what getType returns for
    /// FireType.Reference. Its equality, hashing and ordering follow the same ordinal string rules
    /// as StringVal, so the two types behave alike apart from their property name.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class RefVal : global::System.IEquatable<global::FirestoreLib.FireDocument.RefVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.RefVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string referenceData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string referenceValue { get { return referenceData; } }
      
      /// <summary>
      /// Stores the string as passed; its format is not checked here.
      /// </summary>
      public RefVal(string referenceValue) {
        this.referenceData = referenceValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.RefVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.RefVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.RefVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise ordinal code-unit order, so uppercase letters sort
      /// before lowercase and a null string before any other.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.RefVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        return string.CompareOrdinal(this.referenceData, obj.referenceData);
      }
      /// <summary>
      /// Direct cast: a non-RefVal argument throws InvalidCastException, while null yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.RefVal) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.RefVal other = ((global::FirestoreLib.FireDocument.RefVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return string.CompareOrdinal(this.referenceData, other.referenceData);
      }
      
      /// <summary>
      /// Uses the string's own hash, or 0 for a null string, plus the fixed constant; the comparer
      /// is ignored.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        int num3 = (object) this.referenceData != null ? this.referenceData.GetHashCode() : 0;
        num1 = -1640531527 + (num3 + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Ordinal, case-sensitive match; non-RefVal or null arguments give false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.RefVal other = (obj as global::FirestoreLib.FireDocument.RefVal);
        if ((object) other == null) {
          return false;
        }
        return string.Equals(this.referenceData, other.referenceData);
      }
      public bool Equals(global::FirestoreLib.FireDocument.RefVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return string.Equals(this.referenceData, obj.referenceData);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.RefVal other = (obj as global::FirestoreLib.FireDocument.RefVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping one bool under the key booleanValue. Ordering maps false to 0 and true to 1,
    /// so false sorts before true, and the hash is the fixed constant plus 0 or 1.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class BoolVal : global::System.IEquatable<global::FirestoreLib.FireDocument.BoolVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.BoolVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool boolData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public bool booleanValue { get { return boolData; } }
      
      public BoolVal(bool booleanValue) {
        this.boolData = booleanValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.BoolVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.BoolVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.BoolVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first. Otherwise each bool is turned into 0 or 1 and compared with
      /// &lt; and &gt;, giving -1 only for (false, true), 1 only for (true, false), and 0 when they
      /// match.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.BoolVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        bool bool0 = this.boolData;
        bool bool1 = obj.boolData;
        if ((bool0 ?(1) :(0)) < (bool1 ?(1) :(0))) {
          return (-1);
        }
        return (bool0 ?(1) :(0)) > (bool1 ?(1) :(0)) ?(1) :(0);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.BoolVal) obj);
      }
      /// <summary>
      /// Same 0/1 comparison as the typed overload; the comparer parameter is not used.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.BoolVal other = ((global::FirestoreLib.FireDocument.BoolVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        bool b0 = this.boolData;
        bool b1 = other.boolData;
        if ((b0 ?(1) :(0)) < (b1 ?(1) :(0))) {
          return (-1);
        }
        return (b0 ?(1) :(0)) > (b1 ?(1) :(0)) ?(1) :(0);
      }
      
      /// <summary>
      /// Adds 0 for false or 1 for true to the fixed constant, so the two possible values hash
      /// exactly one apart.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + ((this.boolData ?(1) :(0)) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Plain bool equality; non-BoolVal or null arguments give false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.BoolVal other = (obj as global::FirestoreLib.FireDocument.BoolVal);
        if ((object) other == null) {
          return false;
        }
        return this.boolData == other.boolData;
      }
      public bool Equals(global::FirestoreLib.FireDocument.BoolVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return this.boolData == obj.boolData;
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.BoolVal other = (obj as global::FirestoreLib.FireDocument.BoolVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record holding latitude and longitude as ints. Ordering is by latitude first and longitude
    /// second, so (1, 50) sorts before (2, 0); hashing mixes longitude first and latitude second.
    /// GeoPointVal and MapFieldValues compare, hash and test equality of their geo part through
    /// this type's methods.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class GeoValue : global::System.IEquatable<global::FirestoreLib.FireDocument.GeoValue>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.GeoValue>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int latitudeData;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int longitudeData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public int latitude { get { return latitudeData; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public int longitude { get { return longitudeData; } }
      
      /// <summary>
      /// Stores both ints as passed; no range check on either coordinate happens here.
      /// </summary>
      public GeoValue(int latitude, int longitude) {
        this.latitudeData = latitude;
        this.longitudeData = longitude;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.GeoValue,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.GeoValue,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.GeoValue>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Latitude is compared with &lt; and &gt;, not subtraction, so extreme values cannot
      /// overflow; only on a latitude tie does longitude decide, giving -1, 0 or 1.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.GeoValue obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        int result;
        int lat0 = this.latitudeData;
        int lat1 = obj.latitudeData;
        if (lat0 < lat1) {
          result = (-1);
        } else {
          result = lat0 > lat1 ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        int long0 = this.longitudeData;
        int long1 = obj.longitudeData;
        if (long0 < long1) {
          return (-1);
        }
        return long0 > long1 ?(1) :(0);
      }
      /// <summary>
      /// Direct cast: a non-GeoValue argument throws InvalidCastException, while null yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.GeoValue) obj);
      }
      /// <summary>
      /// Same latitude-then-longitude order as the typed overload; the comparer is ignored because
      /// both fields are ints.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.GeoValue other = ((global::FirestoreLib.FireDocument.GeoValue) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        int result;
        int lat0 = this.latitudeData;
        int lat1 = other.latitudeData;
        if (lat0 < lat1) {
          result = (-1);
        } else {
          result = lat0 > lat1 ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        int long0 = this.longitudeData;
        int long1 = other.longitudeData;
        if (long0 < long1) {
          return (-1);
        }
        return long0 > long1 ?(1) :(0);
      }
      
      /// <summary>
      /// Two mixing steps: first the constant plus longitude, then the constant plus latitude plus
      /// that result shifted left 6 and right 2. For GeoValue(1, 2) the first step gives the
      /// constant plus 2, and the second feeds that value into the shifts before adding 1 and the
      /// constant; int overflow wraps.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (this.longitudeData + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (this.latitudeData + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Both coordinates must match; latitude is checked first and a mismatch there returns false
      /// without reading longitude.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.GeoValue other = (obj as global::FirestoreLib.FireDocument.GeoValue);
        if ((object) other == null) {
          return false;
        }
        if (this.latitudeData == other.latitudeData) {
          return this.longitudeData == other.longitudeData;
        }
        return false;
      }
      
      public bool Equals(global::FirestoreLib.FireDocument.GeoValue obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        if (this.latitudeData == obj.latitudeData) {
          return this.longitudeData == obj.longitudeData;
        }
        return false;
      }
      /// <summary>
      /// As-cast so non-GeoValue arguments give false, then the typed overload.
      /// </summary>
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.GeoValue other = (obj as global::FirestoreLib.FireDocument.GeoValue);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping a GeoValue under the key geoPointValue. Every comparison, hash and equality
    /// call delegates to the wrapped GeoValue, so the wrapped value must not be null or those calls
    /// throw NullReferenceException.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class GeoPointVal : global::System.IEquatable<global::FirestoreLib.FireDocument.GeoPointVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.GeoPointVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.GeoValue geoData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::FirestoreLib.FireDocument.GeoValue geoPointValue { get { return geoData; } }
      
      /// <summary>
      /// Stores the GeoValue reference as passed; null is not rejected here, but later comparisons
      /// on a null value throw.
      /// </summary>
      public GeoPointVal(global::FirestoreLib.FireDocument.GeoValue geoPointValue) {
        this.geoData = geoPointValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.GeoPointVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.GeoPointVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.GeoPointVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise the inner GeoValues decide by latitude then
      /// longitude.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.GeoPointVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        // Passes F#'s generic comparer along, though GeoValue's comparer overload does not read
        // it.
        return this.geoData.CompareTo((object) obj.geoData, comparer);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.GeoPointVal) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.GeoPointVal other = ((global::FirestoreLib.FireDocument.GeoPointVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        // Delegates to the inner value with the caller's comparer; the inner field of the argument
        // is passed boxed as object.
        return this.geoData.CompareTo((object) other.geoData, comp);
      }
      
      /// <summary>
      /// Mixes the inner GeoValue's structural hash once with the fixed constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (this.geoData.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.GeoPointVal other = (obj as global::FirestoreLib.FireDocument.GeoPointVal);
        if ((object) other == null) {
          return false;
        }
        // Delegates to GeoValue's comparer-based equality after the type and null checks.
        return this.geoData.Equals((object) other.geoData, comp);
      }
      public bool Equals(global::FirestoreLib.FireDocument.GeoPointVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        // Delegates to GeoValue's typed equality; a null inner value on this side throws
        // NullReferenceException.
        return this.geoData.Equals(obj.geoData);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.GeoPointVal other = (obj as global::FirestoreLib.FireDocument.GeoPointVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record holding an array of StringVal under the key values. Comparison, equality and hashing
    /// treat the array structurally through F# generic operations, so two StrArr objects with
    /// separate arrays of equal elements compare equal, and element comparisons reach StringVal's
    /// own ordinal rules.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class StrArr : global::System.IEquatable<global::FirestoreLib.FireDocument.StrArr>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.StrArr>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// The array reference is stored as given, so a caller that keeps the array can still change
      /// its elements; equality and hash then change with it.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.StringVal[] stringArrayData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::FirestoreLib.FireDocument.StringVal[] values { get { return stringArrayData; } }
      
      /// <summary>
      /// Keeps the caller's array reference; no copy or null check is made here.
      /// </summary>
      public StrArr(global::FirestoreLib.FireDocument.StringVal[] values) {
        this.stringArrayData = values;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.StrArr,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.StrArr,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.StrArr>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise F#'s generic comparison orders the two arrays
      /// structurally, reaching StringVal.CompareTo for the elements.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.StrArr obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.stringArrayData, obj.stringArrayData);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.StrArr) obj);
      }
      /// <summary>
      /// Same structural comparison, using the caller's comparer for the array and its elements.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.StrArr other = ((global::FirestoreLib.FireDocument.StrArr) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(comp, this.stringArrayData, other.stringArrayData);
      }
      
      /// <summary>
      /// Hashes the array structurally with the supplied comparer and mixes it once with the fixed
      /// constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(comp, this.stringArrayData) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Structural array equality with the supplied comparer; non-StrArr or null arguments give
      /// false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.StrArr other = (obj as global::FirestoreLib.FireDocument.StrArr);
        if ((object) other == null) {
          return false;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(comp, this.stringArrayData, other.stringArrayData);
      }
      /// <summary>
      /// Structural array equality under F# equivalence-relation rules, element by element through
      /// StringVal's equality.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.StrArr obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(this.stringArrayData, obj.stringArrayData);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.StrArr other = (obj as global::FirestoreLib.FireDocument.StrArr);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping a StrArr under the key arrayValue. It adds no data of its own: comparison,
    /// hashing and equality all delegate to the wrapped StrArr, which must not be null for those
    /// calls.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class StrArrayVal : global::System.IEquatable<global::FirestoreLib.FireDocument.StrArrayVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.StrArrayVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.StrArr stringArrayData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::FirestoreLib.FireDocument.StrArr arrayValue { get { return stringArrayData; } }
      
      /// <summary>
      /// Stores the StrArr reference as passed; null is accepted here but later delegated calls
      /// would then throw.
      /// </summary>
      public StrArrayVal(global::FirestoreLib.FireDocument.StrArr arrayValue) {
        this.stringArrayData = arrayValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.StrArrayVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.StrArrayVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.StrArrayVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise StrArr's comparer overload orders the two by their
      /// arrays.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.StrArrayVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        return this.stringArrayData.CompareTo((object) obj.stringArrayData, comparer);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.StrArrayVal) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.StrArrayVal other = ((global::FirestoreLib.FireDocument.StrArrayVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return this.stringArrayData.CompareTo((object) other.stringArrayData, comp);
      }
      
      /// <summary>
      /// Mixes the inner StrArr's structural hash once with the fixed constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (this.stringArrayData.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.StrArrayVal other = (obj as global::FirestoreLib.FireDocument.StrArrayVal);
        if ((object) other == null) {
          return false;
        }
        // Delegates to StrArr's comparer-based equality.
        return this.stringArrayData.Equals((object) other.stringArrayData, comp);
      }
      public bool Equals(global::FirestoreLib.FireDocument.StrArrayVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        // Delegates to StrArr's typed equality; a null inner value on this side throws
        // NullReferenceException.
        return this.stringArrayData.Equals(obj.stringArrayData);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.StrArrayVal other = (obj as global::FirestoreLib.FireDocument.StrArrayVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record holding an array of RefVal under the key values, the reference counterpart of StrArr.
    /// Comparison, equality and hashing are structural over the array, with element comparisons
    /// reaching RefVal's ordinal rules.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class RefArr : global::System.IEquatable<global::FirestoreLib.FireDocument.RefArr>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.RefArr>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.RefVal[] referenceArrayData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::FirestoreLib.FireDocument.RefVal[] values { get { return referenceArrayData; } }
      
      /// <summary>
      /// Keeps the caller's array reference without copying, so later changes to the array show
      /// through equality and hashing.
      /// </summary>
      public RefArr(global::FirestoreLib.FireDocument.RefVal[] values) {
        this.referenceArrayData = values;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.RefArr,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.RefArr,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.RefArr>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise F#'s generic comparison orders the arrays
      /// structurally through RefVal.CompareTo.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.RefArr obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.referenceArrayData, obj.referenceArrayData);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.RefArr) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.RefArr other = ((global::FirestoreLib.FireDocument.RefArr) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(comp, this.referenceArrayData, other.referenceArrayData);
      }
      
      /// <summary>
      /// Hashes the RefVal array structurally with the supplied comparer, then adds the fixed
      /// constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(comp, this.referenceArrayData) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.RefArr other = (obj as global::FirestoreLib.FireDocument.RefArr);
        if ((object) other == null) {
          return false;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(comp, this.referenceArrayData, other.referenceArrayData);
      }
      /// <summary>
      /// Structural equality of the two RefVal arrays under F# equivalence-relation rules.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.RefArr obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(this.referenceArrayData, obj.referenceArrayData);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.RefArr other = (obj as global::FirestoreLib.FireDocument.RefArr);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping a RefArr under the key arrayValue; every comparison, hash and equality call
    /// forwards to the wrapped RefArr, which must not be null.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class RefArrayVal : global::System.IEquatable<global::FirestoreLib.FireDocument.RefArrayVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.RefArrayVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.RefArr referenceArrayData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::FirestoreLib.FireDocument.RefArr arrayValue { get { return referenceArrayData; } }
      
      public RefArrayVal(global::FirestoreLib.FireDocument.RefArr arrayValue) {
        this.referenceArrayData = arrayValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.RefArrayVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.RefArrayVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.RefArrayVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise RefArr decides with F#'s generic comparer.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.RefArrayVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        return this.referenceArrayData.CompareTo((object) obj.referenceArrayData, comparer);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.RefArrayVal) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.RefArrayVal other = ((global::FirestoreLib.FireDocument.RefArrayVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return this.referenceArrayData.CompareTo((object) other.referenceArrayData, comp);
      }
      
      /// <summary>
      /// Mixes the inner RefArr's hash once with the fixed constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (this.referenceArrayData.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.RefArrayVal other = (obj as global::FirestoreLib.FireDocument.RefArrayVal);
        if ((object) other == null) {
          return false;
        }
        return this.referenceArrayData.Equals((object) other.referenceArrayData, comp);
      }
      public bool Equals(global::FirestoreLib.FireDocument.RefArrayVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        // Delegates to RefArr's typed equality; a null inner value on this side throws
        // NullReferenceException.
        return this.referenceArrayData.Equals(obj.referenceArrayData);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.RefArrayVal other = (obj as global::FirestoreLib.FireDocument.RefArrayVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record holding both a StringVal array and a RefVal array, under strValues and refValues.
    /// Ordering compares the string arrays first and consults the reference arrays only on a tie;
    /// hashing mixes the reference array first and the string array second. MapFieldValues and
    /// ObjArrayVal use this type for their array part.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class Arr : global::System.IEquatable<global::FirestoreLib.FireDocument.Arr>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.Arr>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.StringVal[] stringValueArray;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.RefVal[] referenceValueArray;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::FirestoreLib.FireDocument.StringVal[] strValues { get { return stringValueArray; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public global::FirestoreLib.FireDocument.RefVal[] refValues { get { return referenceValueArray; } }
      
      /// <summary>
      /// Stores both array references as passed; either may be null, and neither is copied.
      /// </summary>
      public Arr(global::FirestoreLib.FireDocument.StringVal[] strValues, global::FirestoreLib.FireDocument.RefVal[] refValues) {
        this.stringValueArray = strValues;
        this.referenceValueArray = refValues;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.Arr,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.Arr,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.Arr>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first. The string arrays decide unless they compare equal, in which
      /// case the reference arrays decide; both use F#'s structural comparison.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.Arr obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        int result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.stringValueArray, obj.stringValueArray);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.referenceValueArray, obj.referenceValueArray);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.Arr) obj);
      }
      /// <summary>
      /// Same two-stage order with the caller's comparer passed to both array comparisons.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.Arr other = ((global::FirestoreLib.FireDocument.Arr) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        int result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(comp, this.stringValueArray, other.stringValueArray);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(comp, this.referenceValueArray, other.referenceValueArray);
      }
      
      /// <summary>
      /// Two mixing steps: the constant plus the reference array's hash, then the constant plus the
      /// string array's hash plus the shifted first result. The reverse of the comparison order is
      /// harmless, since equal records still hash alike.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(comp, this.referenceValueArray) + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(comp, this.stringValueArray) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Both arrays must match structurally under the supplied comparer; the string arrays are
      /// checked first and a mismatch there skips the reference arrays.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.Arr other = (obj as global::FirestoreLib.FireDocument.Arr);
        if ((object) other == null) {
          return false;
        }
        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(comp, this.stringValueArray, other.stringValueArray)) {
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(comp, this.referenceValueArray, other.referenceValueArray);
        }
        return false;
      }
      
      /// <summary>
      /// Typed equality with the same order, using F# equivalence-relation equality for each array.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.Arr obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::FirestoreLib.FireDocument.StringVal[]>(this.stringValueArray, obj.stringValueArray)) {
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::FirestoreLib.FireDocument.RefVal[]>(this.referenceValueArray, obj.referenceValueArray);
        }
        return false;
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.Arr other = (obj as global::FirestoreLib.FireDocument.Arr);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping an Arr under the key arrayValue; like StrArrayVal and RefArrayVal, it
    /// forwards comparison, hashing and equality to the wrapped value, which must not be null.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class ObjArrayVal : global::System.IEquatable<global::FirestoreLib.FireDocument.ObjArrayVal>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.ObjArrayVal>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.Arr arrayData;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::FirestoreLib.FireDocument.Arr arrayValue { get { return arrayData; } }
      
      public ObjArrayVal(global::FirestoreLib.FireDocument.Arr arrayValue) {
        this.arrayData = arrayValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ObjArrayVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ObjArrayVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.ObjArrayVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise Arr orders by string array, then reference array.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.ObjArrayVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        return this.arrayData.CompareTo((object) obj.arrayData, comparer);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.ObjArrayVal) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.ObjArrayVal other = ((global::FirestoreLib.FireDocument.ObjArrayVal) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return this.arrayData.CompareTo((object) other.arrayData, comp);
      }
      
      /// <summary>
      /// Mixes the inner Arr's hash once with the fixed constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (this.arrayData.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.ObjArrayVal other = (obj as global::FirestoreLib.FireDocument.ObjArrayVal);
        if ((object) other == null) {
          return false;
        }
        return this.arrayData.Equals((object) other.arrayData, comp);
      }
      public bool Equals(global::FirestoreLib.FireDocument.ObjArrayVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        // Delegates to Arr's typed equality; a null inner value on this side throws
        // NullReferenceException.
        return this.arrayData.Equals(obj.arrayData);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.ObjArrayVal other = (obj as global::FirestoreLib.FireDocument.ObjArrayVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record with eight fields, one per value kind, each property named after the matching JSON
    /// key from getType. Ordering walks the fields in declaration order: integer, double, string,
    /// timestamp, reference, boolean, geo point, array. Hashing mixes them in the reverse order,
    /// and equality checks them in declaration order and stops at the first mismatch.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class MapFieldValues : global::System.IEquatable<global::FirestoreLib.FireDocument.MapFieldValues>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.MapFieldValues>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// First sort key and last field mixed into the hash.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int integerField;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double doubleField;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string stringField;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::System.DateTime timestampField;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string referenceField;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool booleanField;
      
      /// <summary>
      /// Compared, hashed and matched through GeoValue's own methods, so it must be non-null
      /// whenever those methods reach it.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.GeoValue geoField;
      
      /// <summary>
      /// Reached last by every comparison and equality check and first by the hash; it must be
      /// non-null for those calls.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.Arr arrayField;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public int integerValue { get { return integerField; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public double doubleValue { get { return doubleField; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public string stringValue { get { return stringField; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public global::System.DateTime timestampValue { get { return timestampField; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      public string referenceValue { get { return referenceField; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
      public bool booleanValue { get { return booleanField; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
      public global::FirestoreLib.FireDocument.GeoValue geoPointValue { get { return geoField; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
      public global::FirestoreLib.FireDocument.Arr arrayValue { get { return arrayField; } }
      
      /// <summary>
      /// Stores all eight values as passed; the two reference-typed parts, geoPointValue and
      /// arrayValue, are not checked for null here.
      /// </summary>
      public MapFieldValues(int integerValue, double doubleValue, string stringValue, global::System.DateTime timestampValue, string referenceValue, bool booleanValue, global::FirestoreLib.FireDocument.GeoValue geoPointValue, global::FirestoreLib.FireDocument.Arr arrayValue) {
        this.integerField = integerValue;
        this.doubleField = doubleValue;
        this.stringField = stringValue;
        this.timestampField = timestampValue;
        this.referenceField = referenceValue;
        this.booleanField = booleanValue;
        this.geoField = geoPointValue;
        this.arrayField = arrayValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.MapFieldValues,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.MapFieldValues,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.MapFieldValues>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Lexicographic over eight fields: each stage returns as soon as it finds a difference, and
      /// only a tie moves on. For example two records equal in integer, double and string but with
      /// different timestamps are ordered by DateTime.Compare on the timestamps and never reach the
      /// geo or array fields.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.MapFieldValues obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        int result;
        int i0 = this.integerField;
        int i1 = obj.integerField;
        if (i0 < i1) {
          result = (-1);
        } else {
          result = i0 > i1 ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        // Same numeric pattern as DoubleVal: <, > and == decide, and only a NaN on one side
        // reaches the F# generic comparer.
        double d0 = this.doubleField;
        double d1 = obj.doubleField;
        if (d0 < d1) {
          result = (-1);
        } else if (d0 > d1) {
          result = 1;
        } else if (d0 == d1) {
          result = 0;
        } else {
          result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, d0, d1);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        // Ordinal order, so a null string sorts before any non-null one and case matters.
        result = string.CompareOrdinal(this.stringField, obj.stringField);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        // Ticks only; Kind is ignored, as in DateVal.
        result = global::System.DateTime.Compare(this.timestampField, obj.timestampField);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        result = string.CompareOrdinal(this.referenceField, obj.referenceField);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        // false maps to 0 and true to 1, so false sorts first.
        bool bool0 = this.booleanField;
        bool bool1 = obj.booleanField;
        if ((bool0 ?(1) :(0)) < (bool1 ?(1) :(0))) {
          result = (-1);
        } else {
          result = (bool0 ?(1) :(0)) > (bool1 ?(1) :(0)) ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        // Reaches GeoValue's comparer overload, which throws NullReferenceException if this
        // record's geo field is null.
        result = this.geoField.CompareTo((object) obj.geoField, comparer);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        // Final stage: Arr's comparer overload decides when all seven earlier fields tie.
        return this.arrayField.CompareTo((object) obj.arrayField, comparer);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.MapFieldValues) obj);
      }
      /// <summary>
      /// Same eight-stage order as the typed overload, passing the caller's comparer to the double
      /// fallback, the geo field and the array field.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.MapFieldValues other = ((global::FirestoreLib.FireDocument.MapFieldValues) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        int result;
        int i0 = this.integerField;
        int i1 = other.integerField;
        if (i0 < i1) {
          result = (-1);
        } else {
          result = i0 > i1 ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        double d0 = this.doubleField;
        double d1 = other.doubleField;
        if (d0 < d1) {
          result = (-1);
        } else if (d0 > d1) {
          result = 1;
        } else if (d0 == d1) {
          result = 0;
        } else {
          result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, d0, d1);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        result = string.CompareOrdinal(this.stringField, other.stringField);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        result = global::System.DateTime.Compare(this.timestampField, other.timestampField);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        result = string.CompareOrdinal(this.referenceField, other.referenceField);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        bool b0 = this.booleanField;
        bool b1 = other.booleanField;
        if ((b0 ?(1) :(0)) < (b1 ?(1) :(0))) {
          result = (-1);
        } else {
          result = (b0 ?(1) :(0)) > (b1 ?(1) :(0)) ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        result = this.geoField.CompareTo((object) other.geoField, comp);
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        return this.arrayField.CompareTo((object) other.arrayField, comp);
      }
      
      /// <summary>
      /// Eight mixing steps in reverse field order, starting with the array and ending with the
      /// integer; each step adds the next field's hash to the previous result shifted left 6 and
      /// right 2, plus the fixed constant. Null strings contribute 0, and int overflow wraps.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (this.arrayField.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (this.geoField.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + ((this.booleanField ?(1) :(0)) + ((num1 <<6) + (num1 >>2)));
        int referenceHash = (object) this.referenceField != null ? this.referenceField.GetHashCode() : 0;
        num1 = -1640531527 + (referenceHash + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTime>(comp, this.timestampField) + ((num1 <<6) + (num1 >>2)));
        int stringHash = (object) this.stringField != null ? this.stringField.GetHashCode() : 0;
        num1 = -1640531527 + (stringHash + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.doubleField) + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (this.integerField + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks the fields in declaration order and returns false at the first mismatch. The double
      /// uses ==, so a NaN double never matches here; the geo and array parts use their comparer
      /// overloads with the supplied comparer.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.MapFieldValues other = (obj as global::FirestoreLib.FireDocument.MapFieldValues);
        if ((object) other == null) {
          return false;
        }
        if (this.integerField == other.integerField) {
          if (this.doubleField == other.doubleField) {
            if (string.Equals(this.stringField, other.stringField)) {
              if (global::System.DateTime.Equals(this.timestampField, other.timestampField)) {
                if (string.Equals(this.referenceField, other.referenceField)) {
                  if (this.booleanField == other.booleanField) {
                    if (this.geoField.Equals((object) other.geoField, comp)) {
                      return this.arrayField.Equals((object) other.arrayField, comp);
                    }
                    return false;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      
      /// <summary>
      /// Same field order as the comparer overload, but the double test treats two NaNs as equal:
      /// d1 != d1 is true only for NaN, and then both sides must be NaN.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.MapFieldValues obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        if (this.integerField == obj.integerField) {
          double d1 = this.doubleField;
          double d2 = obj.doubleField;
          bool doublesEqual;
          // 0.0 and -0.0 also count as equal here, since == holds for them.
          if (d1 == d2) {
            doublesEqual = true;
          } else if (d1 != d1) {
            doublesEqual = !(d2 == d2);
          } else {
            doublesEqual = false;
          }
          if (doublesEqual) {
            if (string.Equals(this.stringField, obj.stringField)) {
              if (global::System.DateTime.Equals(this.timestampField, obj.timestampField)) {
                if (string.Equals(this.referenceField, obj.referenceField)) {
                  if (this.booleanField == obj.booleanField) {
                    if (this.geoField.Equals(obj.geoField)) {
                      return this.arrayField.Equals(obj.arrayField);
                    }
                    return false;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.MapFieldValues other = (obj as global::FirestoreLib.FireDocument.MapFieldValues);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping a Dictionary of MapFieldValues under the key fields. It offers equality and
    /// hashing but no ordering, since a dictionary has no ordering to delegate to. Dictionary does
    /// not override Equals or GetHashCode, so the F# generic helpers fall back to reference
    /// identity: two MapFields match only when they hold the same dictionary instance.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class MapFields : global::System.IEquatable<global::FirestoreLib.FireDocument.MapFields>, global::System.Collections.IStructuralEquatable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.MapFieldValues> fieldMap;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.MapFieldValues> fields { get { return fieldMap; } }
      
      /// <summary>
      /// Keeps the caller's dictionary reference; later additions or removals through that
      /// reference show up here.
      /// </summary>
      public MapFields(global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.MapFieldValues> fields) {
        this.fieldMap = fields;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.MapFields,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.MapFields,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.MapFields>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Hashes the dictionary through F#'s generic hasher, which for a Dictionary reaches its
      /// reference-based hash, then adds the fixed constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.MapFieldValues>>(comp, this.fieldMap) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Compares the dictionaries with the supplied comparer; as with the typed overload, this
      /// comes down to whether both wrap the same dictionary.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.MapFields other = (obj as global::FirestoreLib.FireDocument.MapFields);
        if ((object) other == null) {
          return false;
        }
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.MapFieldValues>>(comp, this.fieldMap, other.fieldMap);
      }
      public bool Equals(global::FirestoreLib.FireDocument.MapFields obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        // Equivalence-relation equality on the dictionaries, which for Dictionary means reference
        // identity rather than matching entries.
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.MapFieldValues>>(this.fieldMap, obj.fieldMap);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.MapFields other = (obj as global::FirestoreLib.FireDocument.MapFields);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record wrapping a MapFields under the key mapValue; it forwards hashing and equality to that
    /// value and, like MapFields, has no ordering. The wrapped value must not be null for those
    /// calls.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class MapVal : global::System.IEquatable<global::FirestoreLib.FireDocument.MapVal>, global::System.Collections.IStructuralEquatable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::FirestoreLib.FireDocument.MapFields mapFields;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::FirestoreLib.FireDocument.MapFields mapValue { get { return mapFields; } }
      
      /// <summary>
      /// Stores the MapFields reference as passed; null is not rejected here.
      /// </summary>
      public MapVal(global::FirestoreLib.FireDocument.MapFields mapValue) {
        this.mapFields = mapValue;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.MapVal,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.MapVal,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.MapVal>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Mixes the inner MapFields hash once with the fixed constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        num1 = -1640531527 + (this.mapFields.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.MapVal other = (obj as global::FirestoreLib.FireDocument.MapVal);
        if ((object) other == null) {
          return false;
        }
        return this.mapFields.Equals((object) other.mapFields, comp);
      }
      public bool Equals(global::FirestoreLib.FireDocument.MapVal obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        // Delegates to MapFields' typed equality, so two MapVal objects match only if they end up
        // holding the same dictionary.
        return this.mapFields.Equals(obj.mapFields);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.MapVal other = (obj as global::FirestoreLib.FireDocument.MapVal);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record holding a single name string. Ordering, equality and hashing are the ordinal string
    /// rules used by StringVal, so two Document values with the same name are equal regardless of
    /// where they were built.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class Document : global::System.IEquatable<global::FirestoreLib.FireDocument.Document>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.Document>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string documentName;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string name { get { return documentName; } }
      
      /// <summary>
      /// Stores the name as passed; no format or null check happens here.
      /// </summary>
      public Document(string name) {
        this.documentName = name;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.Document,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.Document,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.Document>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise ordinal order on the names, so a null name sorts
      /// before any other.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.Document obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        return string.CompareOrdinal(this.documentName, obj.documentName);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.Document) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.Document other = ((global::FirestoreLib.FireDocument.Document) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return string.CompareOrdinal(this.documentName, other.documentName);
      }
      
      /// <summary>
      /// The name's own hash, or 0 for a null name, plus the fixed constant; the comparer is
      /// ignored.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        int num3 = (object) this.documentName != null ? this.documentName.GetHashCode() : 0;
        num1 = -1640531527 + (num3 + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Ordinal, case-sensitive match on the names; non-Document or null arguments give false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.Document other = (obj as global::FirestoreLib.FireDocument.Document);
        if ((object) other == null) {
          return false;
        }
        return string.Equals(this.documentName, other.documentName);
      }
      public bool Equals(global::FirestoreLib.FireDocument.Document obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return string.Equals(this.documentName, obj.documentName);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.Document other = (obj as global::FirestoreLib.FireDocument.Document);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Record holding a single name string, with the same ordinal equality, hashing and ordering as
    /// Document; the two types are not interchangeable, since each Equals first checks for its own
    /// type.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class Collection : global::System.IEquatable<global::FirestoreLib.FireDocument.Collection>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.Collection>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string collectionName;
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string name { get { return collectionName; } }
      
      /// <summary>
      /// Stores the name as passed without checks.
      /// </summary>
      public Collection(string name) {
        this.collectionName = name;
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.Collection,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.Collection,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.Collection>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise ordinal order on the names.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.Collection obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        return string.CompareOrdinal(this.collectionName, obj.collectionName);
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.Collection) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.Collection other = ((global::FirestoreLib.FireDocument.Collection) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        return string.CompareOrdinal(this.collectionName, other.collectionName);
      }
      
      /// <summary>
      /// The name's own hash, or 0 for null, plus the fixed constant.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        int num1 = 0;
        int num3 = (object) this.collectionName != null ? this.collectionName.GetHashCode() : 0;
        num1 = -1640531527 + (num3 + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Ordinal, case-sensitive name match; a Document with the same name is not equal, since the
      /// as-cast fails.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.Collection other = (obj as global::FirestoreLib.FireDocument.Collection);
        if ((object) other == null) {
          return false;
        }
        return string.Equals(this.collectionName, other.collectionName);
      }
      public bool Equals(global::FirestoreLib.FireDocument.Collection obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return string.Equals(this.collectionName, obj.collectionName);
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.Collection other = (obj as global::FirestoreLib.FireDocument.Collection);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
    }
    
    /// <summary>
    /// Tag-only union naming the nine kinds of field value. Each case is a static property
    /// returning one shared instance created in the static fields below, and its tag, 0 to 8, is
    /// the number that getType, arrValue and docValue switch on; e.g. Number has tag 4 and maps to
    /// "integerValue". Equality, hashing and ordering all use the tag alone.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class FireType : global::System.IEquatable<global::FirestoreLib.FireDocument.FireType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.FireType>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Internal, so outside the assembly the nine static properties are the way to obtain a
      /// FireType.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FireType(int _tag) {
        this._tag = _tag;
      }
      
      /// <summary>
      /// Tag 0; getType maps it to "stringValue", and arrValue expects a List&lt;string&gt; for
      /// arrays of this kind.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType StringValue {
        get { return global::FirestoreLib.FireDocument.FireType._unique_StringValue; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsStringValue {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 0; }
      }
      
      /// <summary>
      /// Tag 1; getType maps it to "timestampValue", and docValue passes the raw value through
      /// unchanged.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType TimeStamp {
        get { return global::FirestoreLib.FireDocument.FireType._unique_TimeStamp; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsTimeStamp {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 1; }
      }
      
      /// <summary>
      /// Tag 2; getType maps it to "referenceValue", and arrValue expects a List&lt;object&gt; for
      /// arrays of this kind.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType Reference {
        get { return global::FirestoreLib.FireDocument.FireType._unique_Reference; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsReference {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 2; }
      }
      
      /// <summary>
      /// Tag 3; getType maps it to "booleanValue".
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType Bool {
        get { return global::FirestoreLib.FireDocument.FireType._unique_Bool; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsBool {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 3; }
      }
      
      /// <summary>
      /// Tag 4; getType maps it to "integerValue", and arrValue expects a List&lt;int&gt; for
      /// arrays of this kind.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType Number {
        get { return global::FirestoreLib.FireDocument.FireType._unique_Number; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNumber {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 4; }
      }
      
      /// <summary>
      /// Tag 5; docValue routes fields of this kind through arrValue, which reads the element kind
      /// from the field's array type.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType ArrayVal {
        get { return global::FirestoreLib.FireDocument.FireType._unique_ArrayVal; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsArrayVal {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 5; }
      }
      
      /// <summary>
      /// Tag 6; getType maps it to "doubleValue".
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType DoubleValue {
        get { return global::FirestoreLib.FireDocument.FireType._unique_DoubleValue; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsDoubleValue {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 6; }
      }
      
      /// <summary>
      /// Tag 7; docValue expects the raw value to be a boxed GeoPoint struct for this kind.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType GeoPointValue {
        get { return global::FirestoreLib.FireDocument.FireType._unique_GeoPointValue; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsGeoPointValue {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 7; }
      }
      
      /// <summary>
      /// Tag 8; docValue expects the raw value to be a boxed Map struct for this kind and recurses
      /// into it.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FireType MapValue {
        get { return global::FirestoreLib.FireDocument.FireType._unique_MapValue; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsMapValue {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 8; }
      }
      
      /// <summary>
      /// Returns the stored tag; every Is property compares against it, so each of them is true for
      /// exactly one of the nine cases.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _tag; }
      }
      
      /// <summary>
      /// Feeds the DebuggerDisplay attribute with F# structured text, so the debugger shows the
      /// case name rather than the tag number.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.FireType,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.FireType,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.FireType,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.FireType,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.FireType>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first. Otherwise equal tags give 0 and different tags give their
      /// difference, e.g. Number (4) against Reference (2) gives 2; since tags stay within 0 to 8
      /// the subtraction cannot overflow, but callers should test only the sign.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.FireType obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        int num1 = this._tag;
        int num2 = obj._tag;
        if (num1 == num2) {
          return 0;
        }
        return num1 - num2;
      }
      /// <summary>
      /// Direct cast: a non-FireType argument throws InvalidCastException, while null yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.FireType) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.FireType other = ((global::FirestoreLib.FireDocument.FireType) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        int num3 = this._tag;
        int num4 = other._tag;
        if (num3 == num4) {
          return 0;
        }
        return num3 - num4;
      }
      
      /// <summary>
      /// The hash is the tag itself, so the nine cases hash to 0 through 8 with no collisions among
      /// them.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        return this._tag;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equal when the tags match; any other type or null gives false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.FireType other = (obj as global::FirestoreLib.FireDocument.FireType);
        if ((object) other == null) {
          return false;
        }
        return this._tag == other._tag;
      }
      
      public bool Equals(global::FirestoreLib.FireDocument.FireType obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return this._tag == obj._tag;
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.FireType other = (obj as global::FirestoreLib.FireDocument.FireType);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
      
      /// <summary>
      /// Set once in the constructor and readonly afterwards, so a case cannot change into another.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      
      /// <summary>
      /// Created during type initialisation in declaration order; the case properties above return
      /// these shared instances, so reference and tag comparison agree for them.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_StringValue = new FireType(0);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_TimeStamp = new FireType(1);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_Reference = new FireType(2);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_Bool = new FireType(3);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_Number = new FireType(4);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_ArrayVal = new FireType(5);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_DoubleValue = new FireType(6);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_GeoPointValue = new FireType(7);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FireType _unique_MapValue = new FireType(8);
    }
    
    /// <summary>
    /// Tag-only union with five cases, PageSize, PageToken, OrderBy, Mask and ShowMissing, tagged 0
    /// to 4 in that order. Equality, hashing and ordering use the tag alone, and each case property
    /// returns one shared instance.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class FilterParam : global::System.IEquatable<global::FirestoreLib.FireDocument.FilterParam>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.FilterParam>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Internal, so code outside the assembly obtains values through the five static properties.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FilterParam(int _tag) {
        this._tag = _tag;
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FilterParam PageSize {
        get { return global::FirestoreLib.FireDocument.FilterParam._unique_PageSize; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsPageSize {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 0; }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FilterParam PageToken {
        get { return global::FirestoreLib.FireDocument.FilterParam._unique_PageToken; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsPageToken {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 1; }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FilterParam OrderBy {
        get { return global::FirestoreLib.FireDocument.FilterParam._unique_OrderBy; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsOrderBy {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 2; }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FilterParam Mask {
        get { return global::FirestoreLib.FireDocument.FilterParam._unique_Mask; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsMask {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 3; }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.FilterParam ShowMissing {
        get { return global::FirestoreLib.FireDocument.FilterParam._unique_ShowMissing; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsShowMissing {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 4; }
      }
      
      /// <summary>
      /// Returns the stored tag, 0 to 4; each Is property compares against one value.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _tag; }
      }
      
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.FilterParam,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.FilterParam,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.FilterParam,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.FilterParam,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.FilterParam>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise the tag difference, e.g. ShowMissing (4) against
      /// PageSize (0) gives 4. With tags 0 to 4 the subtraction cannot overflow.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.FilterParam obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        int num1 = this._tag;
        int num2 = obj._tag;
        if (num1 == num2) {
          return 0;
        }
        return num1 - num2;
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.FilterParam) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.FilterParam other = ((global::FirestoreLib.FireDocument.FilterParam) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        int num3 = this._tag;
        int num4 = other._tag;
        if (num3 == num4) {
          return 0;
        }
        return num3 - num4;
      }
      
      /// <summary>
      /// The hash is the tag, so the five cases hash to 0 through 4.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        return this._tag;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equal when the tags match; other types and null give false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.FilterParam other = (obj as global::FirestoreLib.FireDocument.FilterParam);
        if ((object) other == null) {
          return false;
        }
        return this._tag == other._tag;
      }
      
      public bool Equals(global::FirestoreLib.FireDocument.FilterParam obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return this._tag == obj._tag;
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.FilterParam other = (obj as global::FirestoreLib.FireDocument.FilterParam);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
      
      /// <summary>
      /// Readonly tag, fixed by the constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      
      /// <summary>
      /// Shared case instances built at type initialisation; the static properties above return
      /// them.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FilterParam _unique_PageSize = new FilterParam(0);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FilterParam _unique_PageToken = new FilterParam(1);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FilterParam _unique_OrderBy = new FilterParam(2);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FilterParam _unique_Mask = new FilterParam(3);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.FilterParam _unique_ShowMissing = new FilterParam(4);
    }
    
    /// <summary>
    /// Tag-only union with two cases, First (tag 0) and Other (tag 1); ordering, hashing and
    /// equality use the tag alone, so First sorts before Other.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class ParamType : global::System.IEquatable<global::FirestoreLib.FireDocument.ParamType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.ParamType>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Internal, so outside code uses the First and Other properties.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParamType(int _tag) {
        this._tag = _tag;
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.ParamType First {
        get { return global::FirestoreLib.FireDocument.ParamType._unique_First; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsFirst {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 0; }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.ParamType Other {
        get { return global::FirestoreLib.FireDocument.ParamType._unique_Other; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsOther {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 1; }
      }
      
      /// <summary>
      /// Returns the stored tag, 0 or 1.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _tag; }
      }
      
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ParamType,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ParamType,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ParamType,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ParamType,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.ParamType>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise the tag difference, which can only be -1, 0 or 1
      /// here.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.ParamType obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        int num1 = this._tag;
        int num2 = obj._tag;
        if (num1 == num2) {
          return 0;
        }
        return num1 - num2;
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.ParamType) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.ParamType other = ((global::FirestoreLib.FireDocument.ParamType) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        int num3 = this._tag;
        int num4 = other._tag;
        if (num3 == num4) {
          return 0;
        }
        return num3 - num4;
      }
      
      /// <summary>
      /// The hash is the tag, 0 or 1.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        return this._tag;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equal when the tags match; other types and null give false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.ParamType other = (obj as global::FirestoreLib.FireDocument.ParamType);
        if ((object) other == null) {
          return false;
        }
        return this._tag == other._tag;
      }
      
      public bool Equals(global::FirestoreLib.FireDocument.ParamType obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return this._tag == obj._tag;
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.ParamType other = (obj as global::FirestoreLib.FireDocument.ParamType);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
      
      /// <summary>
      /// Readonly tag set by the constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      
      /// <summary>
      /// The two shared case instances, created at type initialisation.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.ParamType _unique_First = new ParamType(0);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.ParamType _unique_Other = new ParamType(1);
    }
    
    /// <summary>
    /// Tag-only union with two cases, Transaction (tag 0) and Readtime (tag 1); as with ParamType,
    /// ordering, hashing and equality use the tag alone.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class ConsistencySel : global::System.IEquatable<global::FirestoreLib.FireDocument.ConsistencySel>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.ConsistencySel>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Internal, so outside code uses the Transaction and Readtime properties.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConsistencySel(int _tag) {
        this._tag = _tag;
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.ConsistencySel Transaction {
        get { return global::FirestoreLib.FireDocument.ConsistencySel._unique_Transaction; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsTransaction {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 0; }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::FirestoreLib.FireDocument.ConsistencySel Readtime {
        get { return global::FirestoreLib.FireDocument.ConsistencySel._unique_Readtime; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsReadtime {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.Tag == 1; }
      }
      
      /// <summary>
      /// Returns the stored tag, 0 or 1.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return _tag; }
      }
      
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ConsistencySel,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ConsistencySel,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
      }
      
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ConsistencySel,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::FirestoreLib.FireDocument.ConsistencySel,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::FirestoreLib.FireDocument.ConsistencySel>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Null argument sorts first; otherwise the tag difference, -1, 0 or 1.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.ConsistencySel obj) {
        if ((object) this == null) {
          return ((object) obj == null ? 0 :(-1));
        }
        if ((object) obj == null) {
          return 1;
        }
        int num1 = this._tag;
        int num2 = obj._tag;
        if (num1 == num2) {
          return 0;
        }
        return num1 - num2;
      }
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.ConsistencySel) obj);
      }
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.ConsistencySel other = ((global::FirestoreLib.FireDocument.ConsistencySel) obj);
        if ((object) this == null) {
          return ((object) other == null ? 0 :(-1));
        }
        if ((object) other == null) {
          return 1;
        }
        int num3 = this._tag;
        int num4 = other._tag;
        if (num3 == num4) {
          return 0;
        }
        return num3 - num4;
      }
      
      /// <summary>
      /// The hash is the tag itself.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return 0;
        }
        return this._tag;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equal when the tags match; other types and null give false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        global::FirestoreLib.FireDocument.ConsistencySel other = (obj as global::FirestoreLib.FireDocument.ConsistencySel);
        if ((object) other == null) {
          return false;
        }
        return this._tag == other._tag;
      }
      
      public bool Equals(global::FirestoreLib.FireDocument.ConsistencySel obj) {
        if ((object) this == null) {
          return ((object) obj == null ? true : false);
        }
        if ((object) obj == null) {
          return false;
        }
        return this._tag == obj._tag;
      }
      public sealed override bool Equals(object obj) {
        global::FirestoreLib.FireDocument.ConsistencySel other = (obj as global::FirestoreLib.FireDocument.ConsistencySel);
        if ((object) other == null) {
          return false;
        }
        return this.Equals(other);
      }
      
      /// <summary>
      /// Readonly tag set by the constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      
      /// <summary>
      /// The two shared case instances, created at type initialisation.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.ConsistencySel _unique_Transaction = new ConsistencySel(0);
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::FirestoreLib.FireDocument.ConsistencySel _unique_Readtime = new ConsistencySel(1);
    }
    
    /// <summary>
    /// Struct describing one document field: a name, the FireType of its value, the raw value as
    /// object, and a second FireType giving the element kind when the value is an array. docValue
    /// and arrValue read these fields directly and cast the raw value according to the tags, so the
    /// runtime type of the value must match: a GeoPoint for GeoPointValue, a Map for MapValue, and
    /// a List&lt;string&gt;, List&lt;int&gt; or List&lt;object&gt; for arrays of StringValue,
    /// Number or Reference elements.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public struct Field : global::System.IEquatable<global::FirestoreLib.FireDocument.Field>, global::System.Collections.IStructuralEquatable {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string name { get { return this.fieldNameData; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public global::FirestoreLib.FireDocument.FireType valType { get { return this.valueTypeData; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public object value { get { return this.rawValue; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public global::FirestoreLib.FireDocument.FireType arrType { get { return this.arrayTypeData; } }
      
      /// <summary>
      /// Mixes the array type, the raw value, the value type and the name, in that order, each step
      /// adding to the previous result shifted left 6 and right 2 plus the fixed constant. Both
      /// FireType fields must be non-null here, since their hash methods are called on them.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        int num1 = 0;
        num1 = -1640531527 + (this.arrayTypeData.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, this.rawValue) + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (this.valueTypeData.GetHashCode(comp) + ((num1 <<6) + (num1 >>2)));
        int num3 = (object) this.fieldNameData != null ? this.fieldNameData.GetHashCode() : 0;
        num1 = -1640531527 + (num3 + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Boxed comparison: the argument must be a Field, then name, value type, raw value and array
      /// type are checked in that order, the raw value through the supplied comparer.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if (obj is global::FirestoreLib.FireDocument.Field) {
          global::FirestoreLib.FireDocument.Field other = ((global::FirestoreLib.FireDocument.Field) obj);
          if (string.Equals(this.fieldNameData, other.fieldNameData)) {
            if (this.valueTypeData.Equals((object) other.valueTypeData, comp)) {
              if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, this.rawValue, other.rawValue)) {
                return this.arrayTypeData.Equals((object) other.arrayTypeData, comp);
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      /// <summary>
      /// For a field whose value is not an array: the array type is set to the value type. With
      /// ArrayVal as the type this makes the array type ArrayVal too (tag 5), which arrValue's
      /// switch does not handle, so the resulting values list is empty; array fields use the
      /// four-argument constructor.
      /// </summary>
      public Field(string nameStr, global::FirestoreLib.FireDocument.FireType typ, object v) {
        this.fieldNameData = nameStr;
        this.valueTypeData = typ;
        this.rawValue = v;
        this.arrayTypeData = typ;
      }
      /// <summary>
      /// For array fields: typ should be ArrayVal and arType the element kind, e.g. Field("tags",
      /// FireType.ArrayVal, new List&lt;string&gt;{"a", "b"}, FireType.StringValue) makes arrValue
      /// produce two stringValue entries.
      /// </summary>
      public Field(string nameStr, global::FirestoreLib.FireDocument.FireType typ, object v, global::FirestoreLib.FireDocument.FireType arType) {
        this.fieldNameData = nameStr;
        this.valueTypeData = typ;
        this.rawValue = v;
        this.arrayTypeData = arType;
      }
      /// <summary>
      /// Builds a field without a name, with the array type again copied from the value type.
      /// Map.getDict keys its output by the dictionary key rather than the field name, so such
      /// fields fit as values inside a Map.
      /// </summary>
      public Field(global::FirestoreLib.FireDocument.FireType typ, object v) {
        this.fieldNameData = "";
        this.valueTypeData = typ;
        this.rawValue = v;
        this.arrayTypeData = typ;
      }
      
      /// <summary>
      /// Typed equality in the same order: ordinal name match, value type, raw value under F#
      /// equivalence-relation equality, then array type.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.Field obj) {
        if (string.Equals(this.fieldNameData, obj.fieldNameData)) {
          if (this.valueTypeData.Equals(obj.valueTypeData)) {
            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(this.rawValue, obj.rawValue)) {
              return this.arrayTypeData.Equals(obj.arrayTypeData);
            }
            return false;
          }
          return false;
        }
        return false;
      }
      /// <summary>
      /// Boxed values of other types give false; a boxed Field is unboxed and compared with the
      /// typed overload.
      /// </summary>
      public override bool Equals(object obj) {
        if (obj is global::FirestoreLib.FireDocument.Field) {
          global::FirestoreLib.FireDocument.Field other = ((global::FirestoreLib.FireDocument.Field) obj);
          return this.Equals(other);
        } else {
          return false;
        }
      }
      
      /// <summary>
      /// Internal struct fields read directly by docValue, arrValue, documentField and
      /// getUpdateMask; the public properties above only return them.
      /// </summary>
      internal string fieldNameData;
      
      internal global::FirestoreLib.FireDocument.FireType valueTypeData;
      
      internal object rawValue;
      
      internal global::FirestoreLib.FireDocument.FireType arrayTypeData;
    }
    
    /// <summary>
    /// Struct holding a latitude and a longitude as ints; this is the raw value docValue expects
    /// for FireType.GeoPointValue. It orders by latitude then longitude, and getDict turns it into
    /// the nested dictionary written under the geoPointValue key.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public struct GeoPoint : global::System.IEquatable<global::FirestoreLib.FireDocument.GeoPoint>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::FirestoreLib.FireDocument.GeoPoint>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public int lat { get { return this.latitudeField; } }
      
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public int Longitude { get { return this.longitudeField; } }
      
      /// <summary>
      /// Latitude compared with &lt; and &gt;, so extreme ints cannot overflow; on a tie, longitude
      /// decides, giving -1, 0 or 1.
      /// </summary>
      public int CompareTo(global::FirestoreLib.FireDocument.GeoPoint obj) {
        int result;
        int lat0 = this.latitudeField;
        int lat1 = obj.latitudeField;
        if (lat0 < lat1) {
          result = (-1);
        } else {
          result = lat0 > lat1 ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        int long0 = this.longitudeField;
        int long1 = obj.longitudeField;
        if (long0 < long1) {
          return (-1);
        }
        return long0 > long1 ?(1) :(0);
      }
      /// <summary>
      /// Unboxing cast: a non-GeoPoint argument, null included, throws, since a struct cannot be
      /// null.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::FirestoreLib.FireDocument.GeoPoint) obj);
      }
      /// <summary>
      /// Same latitude-then-longitude order; the comparer is not read.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::FirestoreLib.FireDocument.GeoPoint other = ((global::FirestoreLib.FireDocument.GeoPoint) obj);
        int result;
        int lat0 = this.latitudeField;
        int lat1 = other.latitudeField;
        if (lat0 < lat1) {
          result = (-1);
        } else {
          result = lat0 > lat1 ?(1) :(0);
        }
        if (result < 0) {
          return result;
        }
        if (result > 0) {
          return result;
        }
        int long0 = this.longitudeField;
        int long1 = other.longitudeField;
        if (long0 < long1) {
          return (-1);
        }
        return long0 > long1 ?(1) :(0);
      }
      
      /// <summary>
      /// Mixes longitude first and latitude second with the fixed constant, the same formula
      /// GeoValue uses, so a GeoPoint and a GeoValue with equal coordinates get the same hash.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        int num1 = 0;
        num1 = -1640531527 + (this.longitudeField + ((num1 <<6) + (num1 >>2)));
        num1 = -1640531527 + (this.latitudeField + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The argument must be a boxed GeoPoint; latitude is compared first and a mismatch returns
      /// false without reading longitude.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if (obj is global::FirestoreLib.FireDocument.GeoPoint) {
          global::FirestoreLib.FireDocument.GeoPoint other = ((global::FirestoreLib.FireDocument.GeoPoint) obj);
          if (this.latitudeField == other.latitudeField) {
            return this.longitudeField == other.longitudeField;
          }
          return false;
        }
        return false;
      }
      /// <summary>
      /// Stores both coordinates as passed; no range check happens here.
      /// </summary>
      public GeoPoint(int geoLat, int geoLong) {
        this.latitudeField = geoLat;
        this.longitudeField = geoLong;
      }
      /// <summary>
      /// Builds a new dictionary on each call with exactly two entries keyed "latitude" and
      /// "longitude", e.g. GeoPoint(10, 20) gives {"latitude": 10, "longitude": 20}; docValue
      /// places that dictionary under the geoPointValue key.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<string,int> getDict() {
        global::System.Collections.Generic.Dictionary<string,int> dict = new global::System.Collections.Generic.Dictionary<string,int>();
        global::System.Tuple<string,int> latitudePair = new global::System.Tuple<string,int>("latitude", this.latitudeField);
        dict.Add(latitudePair.Item1, latitudePair.Item2);
        global::System.Tuple<string,int> longitudePair = new global::System.Tuple<string,int>("longitude", this.longitudeField);
        dict.Add(longitudePair.Item1, longitudePair.Item2);
        return dict;
      }
      /// <summary>
      /// Typed equality: both coordinates must match.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.GeoPoint obj) {
        if (this.latitudeField == obj.latitudeField) {
          return this.longitudeField == obj.longitudeField;
        }
        return false;
      }
      public override bool Equals(object obj) {
        if (obj is global::FirestoreLib.FireDocument.GeoPoint) {
          global::FirestoreLib.FireDocument.GeoPoint other = ((global::FirestoreLib.FireDocument.GeoPoint) obj);
          return this.Equals(other);
        } else {
          return false;
        }
      }
      
      internal int latitudeField;
      
      internal int longitudeField;
    }
    
    /// <summary>
    /// Struct wrapping a dictionary from field key to Field; this is the raw value docValue expects
    /// for FireType.MapValue. getDict converts each entry through docValue, so maps may contain
    /// arrays, geo points or further maps. Equality and hashing go through F#'s generic helpers,
    /// which for a Dictionary reach its reference identity.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public struct Map : global::System.IEquatable<global::FirestoreLib.FireDocument.Map>, global::System.Collections.IStructuralEquatable {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.Field> FieldDictionary { get { return this.dictionaryField; } }
      
      /// <summary>
      /// Hashes the dictionary through F#'s generic hasher and mixes it once with the fixed
      /// constant; the result follows the dictionary instance rather than its entries.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        int num1 = 0;
        num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.Field>>(comp, this.dictionaryField) + ((num1 <<6) + (num1 >>2)));
        return num1;
      }
      public override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The argument must be a boxed Map; the dictionaries are then compared with the supplied
      /// comparer, which comes down to whether both structs hold the same dictionary.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if (obj is global::FirestoreLib.FireDocument.Map) {
          global::FirestoreLib.FireDocument.Map other = ((global::FirestoreLib.FireDocument.Map) obj);
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.Field>>(comp, this.dictionaryField, other.dictionaryField);
        }
        return false;
      }
      /// <summary>
      /// Keeps the caller's dictionary reference; later changes to it show up in getDict.
      /// </summary>
      public Map(global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.Field> d) {
        this.dictionaryField = d;
      }
      /// <summary>
      /// Converts every entry to its typed value through docValue, keyed by the dictionary key, and
      /// wraps the lot under "fields", e.g. an entry "n" holding Field(Number, 3) gives {"fields":
      /// {"n": {"integerValue": 3}}}. A MapValue field inside the dictionary makes docValue call
      /// getDict again, so nesting recurses. A default Map has a null dictionary, and GetEnumerator
      /// then throws NullReferenceException.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<string,object> getDict() {
        global::System.Collections.Generic.Dictionary<string,object> outDict = new global::System.Collections.Generic.Dictionary<string,object>();
        global::System.Collections.Generic.Dictionary<string, global::FirestoreLib.FireDocument.Field>.Enumerator enumerator = this.dictionaryField.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            global::System.Collections.Generic.KeyValuePair<string,global::FirestoreLib.FireDocument.Field> keyValuePair = enumerator.Current;
            // The Field's own name is not used here; the dictionary key names the entry, which is
            // why nameless fields from the two-argument constructor fit.
            global::System.Collections.Generic.Dictionary<string,object> fieldValue = global::FirestoreLib.FireDocument.docValue(keyValuePair.Value);
            global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>> pair = new global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>>(keyValuePair.Key, fieldValue);
            outDict.Add(pair.Item1, (object) pair.Item2);
          }
        } finally {
          // Disposes the enumerator even if docValue throws partway, e.g. on a value whose runtime
          // type does not match its tag.
          enumerator.Dispose();
        }
        // The outer dictionary holds one entry, "fields", mirroring the shape DocumentMask builds
        // for a whole document.
        global::System.Collections.Generic.Dictionary<string,object> result = new global::System.Collections.Generic.Dictionary<string,object>();
        global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>> fieldsPair = new global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>>("fields", outDict);
        result.Add(fieldsPair.Item1, (object) fieldsPair.Item2);
        return result;
      }
      /// <summary>
      /// Equivalence-relation equality on the dictionaries, which for Dictionary is reference
      /// identity.
      /// </summary>
      public bool Equals(global::FirestoreLib.FireDocument.Map obj) {
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.Field>>(this.dictionaryField, obj.dictionaryField);
      }
      /// <summary>
      /// Boxed values of other types give false; a boxed Map is unboxed and compared with the typed
      /// overload.
      /// </summary>
      public override bool Equals(object obj) {
        if (obj is global::FirestoreLib.FireDocument.Map) {
          global::FirestoreLib.FireDocument.Map other = ((global::FirestoreLib.FireDocument.Map) obj);
          return this.Equals(other);
        } else {
          return false;
        }
      }
      
      /// <summary>
      /// Internal so getDict and the equality code read it directly; a default Map leaves it null.
      /// </summary>
      internal global::System.Collections.Generic.Dictionary<string,global::FirestoreLib.FireDocument.Field> dictionaryField;
    }
    
    /// <summary>
    /// Holds a document body built once, at construction, from an array of fields; fields returns
    /// the dictionary so a caller can serialise or send it.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public class DocumentMask {
      public global::System.Collections.Generic.Dictionary<string,object> fields { get { return this.m_fieldsDict; } }
      
      internal global::System.Collections.Generic.Dictionary<string,object> m_fieldsDict;
      
      /// <summary>
      /// A document body: {"fields": {name: {typeKey: payload}}}.
      /// </summary>
      public DocumentMask(global::FirestoreLib.FireDocument.Field[] fields) {
        // documentField adds one entry per field name, so two fields with the same name make
        // Dictionary.Add throw ArgumentException and the constructor fails; an empty array gives
        // an empty "fields" dictionary.
        this.m_fieldsDict = new global::System.Collections.Generic.Dictionary<string,object>();
        this.m_fieldsDict.Add("fields", (object) global::FirestoreLib.FireDocument.documentField(fields));
      }
    }
    
    /// <summary>
    /// Holds the update-mask query string built from the names of the given fields; the string
    /// begins with "?" and the values themselves are not included.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public class UpdateMask {
      /// <summary>
      /// Set once by the constructor; nothing in the class changes it later.
      /// </summary>
      internal string m_param;
      
      public string fields { get { return this.m_param; } }
      
      /// <summary>
      /// getUpdateMask does the work, e.g. fields named "a" and "b" give
      /// "?updateMask.fieldPaths=a&amp;updateMask.fieldPaths=b", and an empty array gives an empty
      /// string.
      /// </summary>
      public UpdateMask(global::FirestoreLib.FireDocument.Field[] fields) {
        this.m_param = global::FirestoreLib.FireDocument.getUpdateMask(fields);
      }
    }
    
    /// <summary>
    /// The field paths of a read mask as the value of the first mask.fieldPaths option: ["a","b"]
    /// gives "a&amp;mask.fieldPaths=b".
    /// </summary>
    [global::System.Serializable]
    public class Mask {
      /// <summary>
      /// Unlike getMask, the joined string has no leading "?mask.fieldPaths=", so the caller must
      /// supply that prefix; one path gives that path alone and an empty array gives an empty
      /// string.
      /// </summary>
      internal string m_param;
      
      public string fields { get { return this.m_param; } }
      
      public Mask(string[] fields) {
        this.m_param = string.Join("&mask.fieldPaths=", fields);
      }
    }
    
    /// <summary>
    /// Maps a FireType tag to the JSON key that names its value, so docValue and arrValue can write
    /// {key: payload}. Number (4) maps to "integerValue" while DoubleValue (6) maps to
    /// "doubleValue"; a tag outside 0 to 8 falls back to "stringValue". A null argument throws
    /// NullReferenceException on reading Tag.
    /// </summary>
    public static string getType(global::FirestoreLib.FireDocument.FireType v) {
      switch (v.Tag) {
        case 0:
          return "stringValue";
        case 1:
          return "timestampValue";
        case 2:
          return "referenceValue";
        case 3:
          return "booleanValue";
        case 4:
          return "integerValue";
        case 5:
          return "arrayValue";
        case 6:
          return "doubleValue";
        case 7:
          return "geoPointValue";
        case 8:
          return "mapValue";
        default:
          return "stringValue";
      }
    }
    
    /// <summary>
    /// Builds {"values": [...]} for an array field, reading the element kind from the field's array
    /// type. Each element is wrapped in its own one-entry dictionary under that kind's key, e.g. a
    /// List&lt;string&gt; of "a" and "b" with StringValue gives {"values": [{"stringValue": "a"},
    /// {"stringValue": "b"}]}.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<string,object> arrValue(global::FirestoreLib.FireDocument.Field v) {
      global::System.Collections.Generic.List<object> items = new global::System.Collections.Generic.List<object>();
      // Only element kinds StringValue (0), Number (4) and Reference (2) fill the list; any other
      // array type leaves it empty, so the result is {"values": []} with no exception.
      switch (v.arrayTypeData.Tag) {
        case 0:
        {
          // Unboxing cast: if the raw value is not a List<string>, this throws
          // InvalidCastException; a null raw value gives a null list and GetEnumerator then throws
          // NullReferenceException.
          global::System.Collections.Generic.List<string> stringList = ((global::System.Collections.Generic.List<string>) v.rawValue);
          global::System.Collections.Generic.List<string>.Enumerator stringEnumerator = stringList.GetEnumerator();
          try {
            while (stringEnumerator.MoveNext()) {
              string x = stringEnumerator.Current;
              items.Add((object) x);
            }
          } finally {
            stringEnumerator.Dispose();
          }
          break;
        }
        case 4:
        {
          // Requires a List<int>; each int is boxed as it is added, so the payload stays a number
          // rather than a string.
          global::System.Collections.Generic.List<int> intList = ((global::System.Collections.Generic.List<int>) v.rawValue);
          global::System.Collections.Generic.List<int>.Enumerator intEnumerator = intList.GetEnumerator();
          try {
            while (intEnumerator.MoveNext()) {
              int x1 = intEnumerator.Current;
              items.Add((object) x1);
            }
          } finally {
            intEnumerator.Dispose();
          }
          break;
        }
        case 2:
        {
          // Reference elements must arrive as a List<object>; they are added unchanged, so their
          // content is whatever the caller put in.
          global::System.Collections.Generic.List<object> objectList = ((global::System.Collections.Generic.List<object>) v.rawValue);
          global::System.Collections.Generic.List<object>.Enumerator objectEnumerator = objectList.GetEnumerator();
          try {
            while (objectEnumerator.MoveNext()) {
              object x2 = objectEnumerator.Current;
              items.Add(x2);
            }
          } finally {
            objectEnumerator.Dispose();
          }
          break;
        }
      }
      global::System.Collections.Generic.Dictionary<string,object> result = new global::System.Collections.Generic.Dictionary<string,object>();
      global::System.Collections.Generic.List<object> values = new global::System.Collections.Generic.List<object>();
      global::System.Collections.Generic.List<object>.Enumerator itemEnumerator = items.GetEnumerator();
      try {
        while (itemEnumerator.MoveNext()) {
          object x3 = itemEnumerator.Current;
          // Each element gets its own dictionary; reusing one would overwrite the key and leave
          // every list slot pointing at the same last value.
          global::System.Collections.Generic.Dictionary<string,object> valueDict = new global::System.Collections.Generic.Dictionary<string,object>();
          // getType is called once per element with the same argument, so every entry in the array
          // uses the same key.
          global::System.Tuple<string,object> valuePair = new global::System.Tuple<string,object>(global::FirestoreLib.FireDocument.getType(v.arrayTypeData), x3);
          valueDict.Add(valuePair.Item1, valuePair.Item2);
          values.Add((object) valueDict);
        }
      } finally {
        itemEnumerator.Dispose();
      }
      // Converts the list to an object array so the "values" entry holds an array rather than a
      // List.
      global::System.Tuple<string,object[]> valuesPair = new global::System.Tuple<string,object[]>("values", values.ToArray());
      result.Add(valuesPair.Item1, (object) valuesPair.Item2);
      return result;
    }
    
    /// <summary>
    /// Produces the one-entry dictionary {typeKey: payload} for a single field, choosing the
    /// payload shape by the value type: arrays go through arrValue, geo points through
    /// GeoPoint.getDict, maps through Map.getDict, and every other kind passes the raw value
    /// through unchanged. documentField and Map.getDict both call this for each field.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<string,object> docValue(global::FirestoreLib.FireDocument.Field v) {
      global::System.Collections.Generic.Dictionary<string,object> x = new global::System.Collections.Generic.Dictionary<string,object>();
      // A default Field has a null value type, so reading Tag here throws NullReferenceException.
      switch (v.valueTypeData.Tag) {
        case 5:
        {
          // The array case ignores the raw value here and lets arrValue read it using the array
          // type, so both tags must be set for an array field.
          global::System.Collections.Generic.Dictionary<string,object> arrDict = global::FirestoreLib.FireDocument.arrValue(v);
          global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>> arrayPair = new global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>>(global::FirestoreLib.FireDocument.getType(v.valueTypeData), arrDict);
          x.Add(arrayPair.Item1, (object) arrayPair.Item2);
          return x;
        }
        case 7:
        {
          // Unboxing cast: the raw value must be a boxed GeoPoint; a GeoValue or GeoPointVal
          // record, or null, throws here.
          global::FirestoreLib.FireDocument.GeoPoint geoPoint = ((global::FirestoreLib.FireDocument.GeoPoint) v.rawValue);
          global::System.Collections.Generic.Dictionary<string,int> geoDict = geoPoint.getDict();
          global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,int>> geoPair = new global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,int>>(global::FirestoreLib.FireDocument.getType(v.valueTypeData), geoDict);
          x.Add(geoPair.Item1, (object) geoPair.Item2);
          return x;
        }
        case 8:
        {
          // The raw value must be a boxed Map struct; its getDict calls back into docValue for
          // each entry, giving {"mapValue": {"fields": {...}}}.
          global::FirestoreLib.FireDocument.Map map = ((global::FirestoreLib.FireDocument.Map) v.rawValue);
          global::System.Collections.Generic.Dictionary<string,object> mapDict = map.getDict();
          global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>> mapPair = new global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>>(global::FirestoreLib.FireDocument.getType(v.valueTypeData), mapDict);
          x.Add(mapPair.Item1, (object) mapPair.Item2);
          return x;
        }
        default:
        {
          // Scalars are written as given, with no formatting: Field("age", FireType.Number, 42)
          // gives {"integerValue": 42}, and a timestamp field carries whatever object it was built
          // with, DateTime or string.
          global::System.Tuple<string,object> valuePair = new global::System.Tuple<string,object>(global::FirestoreLib.FireDocument.getType(v.valueTypeData), v.rawValue);
          x.Add(valuePair.Item1, valuePair.Item2);
          return x;
        }
      }
    }
    
    /// <summary>
    /// Builds the name-to-value dictionary for a whole document by calling docValue on each field
    /// in array order. Dictionary.Add throws ArgumentException on a repeated name and
    /// ArgumentNullException on a null name, and a null array throws when its Length is read. An
    /// empty array gives an empty dictionary.
    /// </summary>
    public static global::System.Collections.Generic.Dictionary<string,object> documentField(global::FirestoreLib.FireDocument.Field[] fields) {
      global::System.Collections.Generic.Dictionary<string,object> result = new global::System.Collections.Generic.Dictionary<string,object>();
      global::FirestoreLib.FireDocument.Field[] fieldArray = fields;
      int index = 0;
      while (index < fieldArray.Length) {
        global::FirestoreLib.FireDocument.Field field = fieldArray[index];
        global::System.Collections.Generic.Dictionary<string,object> fieldValue = global::FirestoreLib.FireDocument.docValue(field);
        global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>> pair = new global::System.Tuple<string,global::System.Collections.Generic.Dictionary<string,object>>(field.fieldNameData, fieldValue);
        // Keyed by the field's own name, unlike Map.getDict, which uses its dictionary keys.
        result.Add(pair.Item1, (object) pair.Item2);
        index = index + 1;
      }
      return result;
    }
    
    /// <summary>
    /// Joins the field names into a query string: the first gets "?updateMask.fieldPaths=" and each
    /// later one "&amp;updateMask.fieldPaths=", e.g. names "a" and "b" give
    /// "?updateMask.fieldPaths=a&amp;updateMask.fieldPaths=b". Names are inserted as they are,
    /// without URL encoding; an empty array returns an empty string.
    /// </summary>
    public static string getUpdateMask(global::FirestoreLib.FireDocument.Field[] fields) {
      string result = "";
      string qMStr = "?";
      string prm = "updateMask.fieldPaths=";
      string sep = "&";
      bool blank = true;
      global::FirestoreLib.FireDocument.Field[] fieldArray = fields;
      int index = 0;
      while (index < fieldArray.Length) {
        global::FirestoreLib.FireDocument.Field f = fieldArray[index];
        // The blank flag marks the first field, which alone gets the "?" prefix; every later field
        // gets "&" instead, so the string is a valid start of a query only when nothing precedes
        // it.
        if (blank) {
          result = qMStr + prm + f.fieldNameData;
          blank = false;
        } else {
          result = result + sep + prm + f.fieldNameData;
        }
        index = index + 1;
      }
      return result;
    }
    
    /// <summary>
    /// Same pattern as getUpdateMask for read masks: ["a", "b"] gives
    /// "?mask.fieldPaths=a&amp;mask.fieldPaths=b", an empty array gives an empty string, and the
    /// paths are not encoded. The Mask class joins paths without this leading prefix.
    /// </summary>
    public static string getMask(string[] fields) {
      string result = "";
      string qMStr = "?";
      string prm = "mask.fieldPaths=";
      string sep = "&";
      bool blank = true;
      string[] fieldArray = fields;
      int index = 0;
      while (index < fieldArray.Length) {
        string f = fieldArray[index];
        // Only the first path takes the "?" prefix; later paths are joined with "&", so a caller
        // appending further query options must follow with "&".
        if (blank) {
          result = qMStr + prm + f;
          blank = false;
        } else {
          result = result + sep + prm + f;
        }
        index = index + 1;
      }
      return result;
    }
  }
  
}
