/*
 * Defines immutable value types that describe a listen request and turn it into nested
 * string-keyed dictionaries. ListenValue takes a ListenRequest and calls getListenRequest, which
 * calls Target.getTarget, which calls QueryTarget.getQueryTarget and
 * DocumentsTarget.getDocumentsTarget. Each optional field is an FSharpOption that is null for
 * None, and a key is written only when its option is Some. Every struct implements structural
 * equality and hashing through F# LanguagePrimitives, so two instances with the same option
 * contents compare equal. DocumentsTarget also supports ordering. The structs share no state, and
 * their only required call order is construction before conversion.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static FirestoreLib.FireQueryModule;

namespace FirestoreLib
{
    /// <summary>
    /// Acts only as a container for the request types below and holds no state or methods of its
    /// own.
    /// </summary>
    public static class ListenDocument
    {
        //Listen----------------------------------------------
        [Serializable]
        public struct DocumentsTarget : IEquatable<DocumentsTarget>, IStructuralEquatable, IComparable<DocumentsTarget>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Holds the document names. A null reference is F# None and makes getDocumentsTarget
            /// return an empty dictionary, while Some wraps the array that is copied into the
            /// output.
            /// </summary>
            internal FSharpOption<String[]> _items;
            public FSharpOption<String[]> items { get { return _items; } }

            public int CompareTo(DocumentsTarget other)
            {
                // Delegates to F# generic comparison of the option and its array contents, so the
                // result follows F# structural ordering rather than reference identity.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<String[]>>(LanguagePrimitives.GenericComparer, _items, other._items);
            }
            public Int32 CompareTo(Object obj)
            {
                // Unboxes obj directly. A boxed value of another type throws InvalidCastException,
                // and a null obj throws NullReferenceException instead of sorting first.
                return this.CompareTo((DocumentsTarget)obj);
            }
            public Int32 CompareTo(Object obj, System.Collections.IComparer comp)
            {
                var other = (DocumentsTarget)obj;
                // Same comparison as the typed overload, except that the caller's comparer is
                // passed down to the element comparisons.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<String[]>>(comp, _items, other._items);
            }
            public Int32 GetHashCode(System.Collections.IEqualityComparer comp)
            {
                int num = 0;
                // Mixes one field into a running value. The field hash is added to the running
                // value shifted left by six plus the running value shifted right by two, then the
                // constant is added. Because num starts at 0, the hash here is the option's hash
                // plus the constant.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<String[]>>(comp, _items) + ((num << 6) + (num >> 2))));
                return num;
            }
            public override Int32 GetHashCode()
            {
                // Routes through the structural overload with the F# generic equality comparer, so
                // the hash agrees with Equals(DocumentsTarget), which uses F# structural equality
                // on the same field.
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            public Boolean Equals(Object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is DocumentsTarget)
                {
                    var other = (DocumentsTarget)obj;
                    // Two instances are equal when both options are None, or both are Some with
                    // arrays that are equal element by element under comp.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<String[]>>(comp, this._items, other._items);
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Stores the option without copying it. The array inside Some stays shared with the
            /// caller until getDocumentsTarget copies it into the output.
            /// </summary>
            public DocumentsTarget(FSharpOption<String[]> itemsVal)
            {
                this._items = itemsVal;
            }

            /// <summary>
            /// Builds { "documents": [ s1, s2, ... ] }, the document names in array order.
            /// </summary>
            public Dictionary<String, Object> getDocumentsTarget()
            {
                Dictionary<String, Object> dDict = new Dictionary<string, object>();
                // Collects the names into a fresh list so that the emitted array is a new array
                // and not the caller's array.
                List<String> list = new List<String>();
                // Without this check, reading Value on None would fail. With it, None yields an
                // empty dictionary with no "documents" key.
                if (this._items != null)
                {
                    String[] arr = this._items.Value;
                    // If Some wraps a null array, foreach throws NullReferenceException here.
                    foreach (String str in arr)
                    {
                        list.Add(str);
                    }
                    // Example: Some(["a","b"]) produces {"documents": ["a","b"]}. Some of an empty
                    // array produces {"documents": []}, which still has the key.
                    dDict.Add("documents", list.ToArray());
                }
                
               
                return dDict;
            }
            public bool Equals(DocumentsTarget other)
            {
                // Uses F# ER equality on the option, which compares the wrapped arrays element by
                // element and not by reference.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<String[]>>(this._items, other._items);
            }
            public override bool Equals(Object obj)
            {
                if (obj is DocumentsTarget)
                {
                    var other = (DocumentsTarget)obj;
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }


        [Serializable]
        public struct QueryTarget : IEquatable<QueryTarget>, IStructuralEquatable
        {
            /// <summary>
            /// Parent string, written under "parent" only when Some.
            /// </summary>
            internal FSharpOption<String> _parent;
            /// <summary>
            /// Query description, emitted through QueryField.getQueryField under "structuredQuery"
            /// only when Some.
            /// </summary>
            internal FSharpOption<QueryField> _structuredQuery;
            public FSharpOption<String> parent { get { return _parent; } }
            public FSharpOption<QueryField> structuredQuery { get { return _structuredQuery; } }
           
            
            public Int32 GetHashCode(System.Collections.IEqualityComparer comp)
            {
                int num = 0;
                // Hashes _structuredQuery first and _parent second. Because the shifts feed each
                // step into the next, swapping the order changes the result, but equality still
                // agrees because it compares the same two fields.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<QueryField>>(comp, _structuredQuery) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<String>>(comp, _parent) + ((num << 6) + (num >> 2))));
                return num;
            }
            public override Int32 GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            public Boolean Equals(Object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is QueryTarget)
                {
                    var other = (QueryTarget)obj;
                    // Compares parent first and short-circuits, so the structuredQuery comparison
                    // runs only when the parents match.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<String>>(comp, this._parent, other._parent))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<QueryField>>(comp, this._structuredQuery, other._structuredQuery);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// The par and query arguments map to parent and structuredQuery in that order, and
            /// either may be None.
            /// </summary>
            public QueryTarget(FSharpOption<String> par, FSharpOption<QueryField> query)
            {
                this._parent = par;
                this._structuredQuery = query;
            }

            public Dictionary<String, Object> getQueryTarget()
            {
                Dictionary<String, Object> dDict = new Dictionary<string, object>();
                // A None parent leaves the key out entirely rather than writing a null value.
                if (this._parent != null)
                {
                    String str = this._parent.Value;
                    dDict.Add("parent", str);
                }

                if (this._structuredQuery != null)
                {
                    QueryField qryfld = this._structuredQuery.Value;
                    // Places whatever getQueryField returns under "structuredQuery", so the nested
                    // shape depends on QueryField.
                    dDict.Add("structuredQuery", qryfld.getQueryField());
                }
                return dDict;
            }
           
            
            /// <summary>
            /// Same field order and short-circuit as the comparer overload, but with F# ER
            /// equality.
            /// </summary>
            public bool Equals(QueryTarget other)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<String>>(this._parent, other._parent))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<QueryField>>(this._structuredQuery, other._structuredQuery);
                }
                else
                {
                    return false;
                }
            }
            public override bool Equals(Object obj)
            {
                if (obj is QueryTarget)
                {
                    var other = (QueryTarget)obj;
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }


        [Serializable]
        public struct Target : IEquatable<Target>, IStructuralEquatable
        {
            /// <summary>
            /// All six fields are optional and independent. getTarget writes one key per Some
            /// field, so a default Target converts to an empty dictionary.
            /// </summary>
            internal FSharpOption<String> _resumeToken;
            internal FSharpOption<QueryTarget> _query;
            internal FSharpOption<Boolean> _once;
            internal FSharpOption<Int32> _targetId;

            internal FSharpOption<DocumentsTarget> _documents;
            internal FSharpOption<String> _readTime;

            public FSharpOption<String> resumeToken { get { return _resumeToken; } }
            public FSharpOption<QueryTarget> query { get { return _query; } }
            public FSharpOption<Boolean> once { get { return _once; } }
            public FSharpOption<Int32> targetId { get { return _targetId; } }
            public FSharpOption<DocumentsTarget> documents { get { return _documents; } }
            public FSharpOption<String> readTime { get { return _readTime; } }
            public Int32 GetHashCode(System.Collections.IEqualityComparer comp)
            {
                int num = 0;
                // Hashes the six fields in reverse declaration order, readTime first and
                // resumeToken last. Each step depends on the previous one, so this order must be
                // kept if fields are added.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<String>>(comp, _readTime) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DocumentsTarget>>(comp, _documents) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Int32>>(comp, _targetId) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Boolean>>(comp, _once) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<QueryTarget>>(comp, _query) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<String>>(comp, _resumeToken) + ((num << 6) + (num >> 2))));
                return num;
            }
            public override Int32 GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            public Boolean Equals(Object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is Target)
                {
                    var other = (Target)obj;
                    // Compares fields in declaration order, resumeToken, query, once, targetId,
                    // documents, readTime, and returns false at the first mismatch.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<String>>(comp, this._resumeToken, other._resumeToken))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<QueryTarget>>(comp, this._query, other._query))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Boolean>>(comp, this._once, other._once))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Int32>>(comp, this._targetId, other._targetId))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DocumentsTarget>>(comp, this._documents, other._documents))
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<String>>(comp, this._readTime, other._readTime);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Argument order is token, query, once, target id, documents, read time, which differs
            /// from the order of getTarget's keys only in naming. Passing two strings in swapped
            /// places compiles, because resumeToken and readTime share the same type.
            /// </summary>
            public Target(FSharpOption<String> tokenVal, FSharpOption<QueryTarget> queryVal, FSharpOption<Boolean> onceVal, FSharpOption<Int32> targetIdVal, FSharpOption<DocumentsTarget> docVal, FSharpOption<String> readVal)
            {
                this._resumeToken = tokenVal;
                this._query = queryVal;
                this._once = onceVal;
                this._targetId = targetIdVal;
                this._documents = docVal;
                this._readTime = readVal;
            }

            public Dictionary<String, Object> getTarget()
            {
                Dictionary<String, Object> dicPost = new Dictionary<string, object>();
                if (this._resumeToken != null)
                {
                    String tokStr = this._resumeToken.Value;
                    // Keys are added at most once each, so Dictionary.Add cannot hit a duplicate
                    // key.
                    dicPost.Add("resumeToken", tokStr);
                }
                if (this._query != null)
                {
                    QueryTarget qry = this._query.Value;
                    // Nests the QueryTarget dictionary under "query", so the query's fields are
                    // written as an inner object.
                    dicPost.Add("query", qry.getQueryTarget());
                }
                if (this._once != null)
                {
                    Boolean boolVal = this._once.Value;
                    // Writes the unwrapped bool, so Some(false) still emits "once": false. Only
                    // None omits the key.
                    dicPost.Add("once", boolVal);
                }
                if (this._targetId != null)
                {
                    Int32 targetId = this._targetId.Value;
                    // Some(0) still emits "targetId": 0, so zero is not treated as missing.
                    dicPost.Add("targetId", targetId);
                }
                if (this._documents != null)
                {
                    DocumentsTarget doc = this._documents.Value;
                    // Nests the dictionary from getDocumentsTarget, which has its own "documents"
                    // key. Example: Some(DocumentsTarget(Some(["a"]))) gives {"documents":
                    // {"documents": ["a"]}}.
                    dicPost.Add("documents", doc.getDocumentsTarget());
                }
                if (this._readTime != null)
                {
                    String time = this._readTime.Value;
                    // readTime is copied as a string without parsing or format checks.
                    dicPost.Add("readTime", time);
                }
                return dicPost;
            }
            /// <summary>
            /// Mirrors the comparer overload field for field, with F# ER equality, so it agrees
            /// with GetHashCode().
            /// </summary>
            public bool Equals(Target other)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<String>>(this._resumeToken, other._resumeToken))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<QueryTarget>>(this._query, other._query))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Boolean>>(this._once, other._once))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Int32>>(this._targetId, other._targetId))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DocumentsTarget>>(this._documents, other._documents))
                                {
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<String>>(this._readTime, other._readTime);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            public override bool Equals(Object obj)
            {
                if (obj is Target)
                {
                    var other = (Target)obj;
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }


        [Serializable]
        public struct ListenRequest : IEquatable<ListenRequest>, IStructuralEquatable
        {
            /// <summary>
            /// Target id to remove. When Some, it is written as the top-level "removeTarget"
            /// integer.
            /// </summary>
            internal FSharpOption<Int32> _removeTarget;
            /// <summary>
            /// Single string that getListenRequest wraps as {"labels": {"additionalProperties":
            /// value}}.
            /// </summary>
            internal FSharpOption<String> _additionalProperties;
            /// <summary>
            /// Target to add. It is expanded through Target.getTarget into the "addTarget" object.
            /// </summary>
            internal FSharpOption<Target> _addTarget;
            public FSharpOption<Int32> removeTarget { get { return _removeTarget; } }
            public FSharpOption<String> additionalProperties { get { return _additionalProperties; } }
            public FSharpOption<Target> addTarget { get { return _addTarget; } }
            public Int32 GetHashCode(System.Collections.IEqualityComparer comp)
            {
                int num = 0;
                // Hashes addTarget, then additionalProperties, then removeTarget, each step
                // feeding the next, which is the reverse of the equality comparison order.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Target>>(comp, _addTarget) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<String>>(comp, _additionalProperties) + ((num << 6) + (num >> 2))));
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Int32>>(comp, _removeTarget) + ((num << 6) + (num >> 2))));
                return num;
            }
            public override Int32 GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            public Boolean Equals(Object obj, System.Collections.IEqualityComparer comp)
            {
                if (obj is ListenRequest)
                {
                    var other = (ListenRequest)obj;
                    // Checks removeTarget, then additionalProperties, then addTarget, stopping at
                    // the first mismatch. Nested Target comparison recurses through the same
                    // comparer.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Int32>>(comp, this._removeTarget, other._removeTarget))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<String>>(comp, this._additionalProperties, other._additionalProperties))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Target>>(comp, this._addTarget, other._addTarget);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Any combination of the three options is accepted, including all None, which yields
            /// an empty request dictionary.
            /// </summary>
            public ListenRequest(FSharpOption<Int32> remTar, FSharpOption<String> addProps, FSharpOption<Target> addTar)
            {
                this._removeTarget = remTar;
                this._additionalProperties = addProps;
                this._addTarget = addTar;
            }

            public Dictionary<String, Object> getListenRequest()
            {
                Dictionary<String, Object> request = new Dictionary<string, object>();
                if (this._removeTarget != null)
                {
                    // Boxes the Int32 directly, so a Some(0) target id is still emitted.
                    request.Add("removeTarget", this._removeTarget.Value);
                }
                if (this._additionalProperties != null)
                {
                    // Wraps the string one level deeper. Example: Some("x") produces "labels":
                    // {"additionalProperties": "x"}.
                    Dictionary<String, Object> labels = new Dictionary<string, object>();
                    String str = this._additionalProperties.Value;
                    labels.Add("additionalProperties", str);
                    request.Add("labels", labels);
                }
                if (this._addTarget != null)
                {
                    Target target = this._addTarget.Value;
                    // Recursion ends here, building the full nested target tree when the request
                    // is converted.
                    request.Add("addTarget", target.getTarget());
                }
                return request;
            }
            /// <summary>
            /// Same three fields in the same order as the comparer overload, but using F# ER
            /// equality.
            /// </summary>
            public bool Equals(ListenRequest other)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Int32>>(this._removeTarget, other._removeTarget))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<String>>(this._additionalProperties, other._additionalProperties))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Target>>(this._addTarget, other._addTarget);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            public override bool Equals(Object obj)
            {
                if (obj is ListenRequest)
                {
                    var other = (ListenRequest)obj;
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }


        [Serializable]
        public class ListenValue
        {
            /// <summary>
            /// Built once in the constructor from the request, so later changes cannot reach it
            /// through the request struct, which was passed by value.
            /// </summary>
            internal Dictionary<String, Object> lDict;
            /// <summary>
            /// Returns the stored dictionary itself, not a copy, so a caller that modifies it
            /// changes what every later read of this property sees.
            /// </summary>
            public Dictionary<String, Object> getRequestMask { get { return lDict; } }

            public ListenValue(ListenRequest req)
            {
                // Converts the request eagerly, so any exception from a nested conversion, such as
                // a Some wrapping a null document array, is thrown while this constructor runs.
                this.lDict = req.getListenRequest();
            }
        }
    }

}
