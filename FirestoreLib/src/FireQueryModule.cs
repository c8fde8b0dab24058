using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;

namespace FirestoreLib
{
    /// <summary>
    /// Builders for the body of a runQuery request (a Firestore StructuredQuery). As in
    /// ListenDocument, optional parts are F# options, and a None part is left out of the map.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FireQueryModule
    {
        /// <summary>
        /// One filter of the where clause: a field filter {"fieldFilter": …} or a composite
        /// filter {"compositeFilter": …} made of other filters.
        /// </summary>
        [Serializable]
        public class QueryFilter
        {
            internal Dictionary<string, object> m_filter;

            public Dictionary<string, object> getFilter() => m_filter;
        }

        /// <summary>
        /// fieldPath op value, where op is a Firestore operator name such as "EQUAL" or
        /// "LESS_THAN", and value is written the way documents write it.
        /// </summary>
        public static QueryFilter FieldFilter(string fieldPath, string op, FireDocument.Field value)
        {
            Dictionary<string, object> field = new Dictionary<string, object> { { "fieldPath", fieldPath } };
            Dictionary<string, object> filter = new Dictionary<string, object> { { "field", field }, { "op", op }, { "value", FireDocument.docValue(value) } };
            return new QueryFilter { m_filter = new Dictionary<string, object> { { "fieldFilter", filter } } };
        }

        /// <summary>
        /// Joins filters with op ("AND").
        /// </summary>
        public static QueryFilter CompositeFilter(string op, QueryFilter[] filters)
        {
            Dictionary<string, object> filter = new Dictionary<string, object> { { "op", op }, { "filters", filters.Select(f => f.getFilter()).ToArray() } };
            return new QueryFilter { m_filter = new Dictionary<string, object> { { "compositeFilter", filter } } };
        }

        /// <summary>
        /// The structured query: from one collection id (in the parent only, or in all its
        /// descendants too), an optional where filter, an optional order (field path and
        /// "ASCENDING" or "DESCENDING" pairs) and an optional limit.
        /// </summary>
        [Serializable]
        public struct QueryField
        {
            internal string _collectionId;
            internal bool _allDescendants;
            internal FSharpOption<QueryFilter> _where;
            internal FSharpOption<Tuple<string, string>[]> _orderBy;
            internal FSharpOption<int> _limit;

            public QueryField(string collectionId, bool allDescendants, FSharpOption<QueryFilter> where, FSharpOption<Tuple<string, string>[]> orderBy, FSharpOption<int> limit)
            {
                this._collectionId = collectionId;
                this._allDescendants = allDescendants;
                this._where = where;
                this._orderBy = orderBy;
                this._limit = limit;
            }

            public Dictionary<string, object> getQueryField()
            {
                Dictionary<string, object> from = new Dictionary<string, object> { { "collectionId", this._collectionId }, { "allDescendants", this._allDescendants } };
                Dictionary<string, object> query = new Dictionary<string, object> { { "from", new object[] { from } } };
                if (this._where != null)
                {
                    query.Add("where", this._where.Value.getFilter());
                }
                if (this._orderBy != null)
                {
                    query.Add("orderBy", this._orderBy.Value.Select(o => new Dictionary<string, object> { { "field", new Dictionary<string, object> { { "fieldPath", o.Item1 } } }, { "direction", o.Item2 } }).ToArray());
                }
                if (this._limit != null)
                {
                    query.Add("limit", this._limit.Value);
                }
                return query;
            }
        }

        /// <summary>
        /// A runQuery request: the structured query, read inside a transaction or at a read time
        /// when either is given.
        /// </summary>
        [Serializable]
        public class QueryValue
        {
            internal QueryField m_structuredQuery;
            internal FSharpOption<string> m_transaction;
            internal FSharpOption<string> m_readTime;

            public QueryValue(QueryField structuredQuery, FSharpOption<string> transaction, FSharpOption<string> readTime)
            {
                this.m_structuredQuery = structuredQuery;
                this.m_transaction = transaction;
                this.m_readTime = readTime;
            }
        }

        /// <summary>
        /// The body sent to ":runQuery".
        /// </summary>
        [Serializable]
        public class QueryMask
        {
            internal Dictionary<string, object> qDict;

            public QueryMask(QueryValue query)
            {
                this.qDict = new Dictionary<string, object> { { "structuredQuery", query.m_structuredQuery.getQueryField() } };
                if (query.m_transaction != null)
                {
                    this.qDict.Add("transaction", query.m_transaction.Value);
                }
                if (query.m_readTime != null)
                {
                    this.qDict.Add("readTime", query.m_readTime.Value);
                }
            }

            public Dictionary<string, object> getQueryMask { get { return qDict; } }
        }
    }
}
