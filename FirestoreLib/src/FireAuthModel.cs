/*
 * Defines a static module with one immutable value type, Credential, and two mutable classes made
 * only of string properties. Credential holds two strings and a flag. It provides field-by-field
 * equality, ordering and hashing, so it can be used as a dictionary key or sorted. The typed and
 * object-based overloads of each operation give the same answers. AuthResponse and ReAuthResponse
 * have no behaviour; they are plain property bags that start out with every field null.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FirestoreLib
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FireAuthModel
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public struct Credential : IEquatable<Credential>, IStructuralEquatable, IComparable<Credential>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal fields, so code in the same assembly can write them directly; outside
            /// callers can only read them through the getters, and the constructor sets them all at
            /// once. A default Credential has null strings and false.
            /// </summary>
            internal string m_username;

            internal string m_password;

            internal bool m_returnSecureToken;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string username
            {
                get
                {
                    return this.m_username;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string password
            {
                get
                {
                    return this.m_password;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public bool returnSecureToken
            {
                get
                {
                    return this.m_returnSecureToken;
                }
            }

            /// <summary>
            /// Orders by username, then password, then the flag, and the first non-zero result
            /// wins. For example, usernames "ab" and "ac" give a negative result, and passwords are
            /// never compared. CompareOrdinal can return any magnitude, so callers should test only
            /// the sign. A null string sorts before any non-null one.
            /// </summary>
            public int CompareTo(FireAuthModel.Credential obj)
            {
                FireAuthModel.Credential credential = obj;
                int num;
                num = string.CompareOrdinal(this.m_username, credential.m_username);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                num = string.CompareOrdinal(this.m_password, credential.m_password);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // A false flag ranks below a true one. Two credentials with identical strings and
                // flags false and true therefore compare as -1.
                bool flag = this.m_returnSecureToken;
                bool flag2 = credential.m_returnSecureToken;
                if ((flag ? 1 : 0) < (flag2 ? 1 : 0))
                {
                    return -1;
                }
                if ((flag ? 1 : 0) > (flag2 ? 1 : 0))
                {
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Unboxing throws on null or on a value of another type instead of returning a sign.
            /// Equals(object) returns false in those cases.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Credential)obj);
            }

            /// <summary>
            /// Yields the same ordering as the typed CompareTo; comp is not consulted by any step.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                FireAuthModel.Credential credential = (FireAuthModel.Credential)obj;
                int num;
                num = string.CompareOrdinal(this.m_username, credential.m_username);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                num = string.CompareOrdinal(this.m_password, credential.m_password);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                bool flag = this.m_returnSecureToken;
                bool flag2 = credential.m_returnSecureToken;
                if ((flag ? 1 : 0) < (flag2 ? 1 : 0))
                {
                    return -1;
                }
                if ((flag ? 1 : 0) > (flag2 ? 1 : 0))
                {
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Mixes the fields in reverse order: flag, then password, then username. Each step
            /// computes a = -1640531527 + (fieldHash + (a &lt;&lt; 6) + (a &gt;&gt; 2)) with
            /// wrapping int arithmetic. Starting from 0 with a true flag, the first step gives
            /// -1640531526. A null string contributes 0. Credentials that Equals treats as equal
            /// have equal strings, so they always produce the same hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int a = 0;
                a = -1640531527 + ((this.m_returnSecureToken ? 1 : 0) + ((a << 6) + (a >> 2)));
                string tag = this.m_password;
                int hashCode = tag == null ? 0 : tag.GetHashCode();
                a = -1640531527 + (hashCode + ((a << 6) + (a >> 2)));
                tag = this.m_username;
                hashCode = tag == null ? 0 : tag.GetHashCode();
                a = -1640531527 + (hashCode + ((a << 6) + (a >> 2)));
                return a;
            }

            /// <summary>
            /// Passes the default comparer only to share one body with the comparer overload; the
            /// result does not depend on it.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for null or another type rather than throwing. string.Equals compares
            /// ordinally and treats two null strings as equal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Credential>(obj))
                {
                    return false;
                }
                FireAuthModel.Credential credential = (FireAuthModel.Credential)obj;
                if (string.Equals(this.m_username, credential.m_username))
                {
                    if (string.Equals(this.m_password, credential.m_password))
                    {
                        return this.m_returnSecureToken == credential.m_returnSecureToken;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Stores the arguments exactly as given, with no checks: null strings are kept, and c
            /// becomes returnSecureToken.
            /// </summary>
            public Credential(string usr, string pass, bool c)
            {
                this.m_username = usr;
                this.m_password = pass;
                this.m_returnSecureToken = c;
            }

            public bool Equals(FireAuthModel.Credential obj)
            {
                FireAuthModel.Credential a = obj;
                if (string.Equals(this.m_username, a.m_username))
                {
                    if (string.Equals(this.m_password, a.m_password))
                    {
                        return this.m_returnSecureToken == a.m_returnSecureToken;
                    }
                    return false;
                }
                return false;
            }

            public override bool Equals(object obj)
            {
                if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<Credential>(obj))
                {
                    FireAuthModel.Credential obj2 = (FireAuthModel.Credential)obj;
                    return this.Equals(obj2);
                }
                return false;
            }
        }

        /// <summary>
        /// All five properties are publicly readable and writable, and there is no constructor, so
        /// a new instance has every value null. As a class it compares by reference, unlike
        /// Credential.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public class AuthResponse
        {
            internal string m_idToken;

            internal string m_email;

            internal string m_refreshToken;

            internal string m_expiresIn;

            internal string m_localId;

            public string idToken { get { return m_idToken; } set { m_idToken = value; } }
            public string email { get { return m_email; } set { m_email = value; } }
            public string refreshToken { get { return m_refreshToken; } set { m_refreshToken = value; } }
            public string expiresIn { get { return m_expiresIn; } set { m_expiresIn = value; } }
            public string localId { get { return m_localId; } set { m_localId = value; } }
        }

        /// <summary>
        /// Same shape as AuthResponse, with two underscore-named string properties that start null
        /// and are freely settable.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public class ReAuthResponse
        {
            internal string m_id_token;
            internal string m_refresh_token;

            public string id_token { get { return m_id_token; } set { m_id_token = value; } }
            public string refresh_token { get { return m_refresh_token; } set { m_refresh_token = value; } }
        }
    }
}
