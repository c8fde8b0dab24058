/*
 * Converts between MIME type strings and MimeType, a closed set of nineteen file kinds, each
 * identified by an integer tag from 0 to 18. The file also declares StorageResponse for upload
 * metadata. getMime reads a value's Tag and returns its MIME string. getMimeType goes the other
 * way: it walks a chain of exact string comparisons and returns the matching shared MimeType
 * instance, falling back to Doc. Both directions treat "application/msword" as the catch-all, so
 * any unknown string comes back as that string after a round trip. MimeType keeps one readonly
 * instance per case in static fields, and its equality, hashing and ordering all work on the tag
 * alone.
 */
namespace FirestoreLib
{
    /// <summary>
    /// Static holder for the two conversion methods and the nested types; it keeps no state of its
    /// own beyond the static case instances inside MimeType.
    /// </summary>
    public static class StorageDocument
    {
        /// <summary>
        /// Gets a value's MIME string by switching on its Tag, with one literal per tag. For every
        /// string that getMimeType recognizes except "HEIC", the string returned here for that case
        /// is the same one, so getMime(getMimeType(s)) gives back s. For example, Png has tag 9,
        /// reaches case 9 and yields "image/png". A null argument throws NullReferenceException
        /// when Tag is read.
        /// </summary>
        public static string getMime(MimeType v)
        {
            // The cases run from 1 to 18. Doc, tag 0, has no case of its own and is served by the
            // default branch, as would any tag outside 0 to 18 made through the internal
            // constructor.
            switch (v.Tag)
            {
                case 1:
                    {
                        // Tag 1 is Docx. Its string and the Xlsx string under case 16 share a long
                        // common prefix, so a change to one literal must be matched in getMimeType
                        // or the round trip for that case breaks.
                        return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                    }
                case 2:
                    {
                        return "image/gif";
                    }
                case 3:
                    {
                        return "video/x-msvideo";
                    }
                case 4:
                    {
                        return "application/octet-stream";
                    }
                case 5:
                    {
                        return "image/vnd.microsoft.icon";
                    }
                case 6:
                    {
                        return "image/jpeg";
                    }
                case 7:
                    {
                        return "video/mpeg";
                    }
                case 8:
                    {
                        return "video/ogg";
                    }
                case 9:
                    {
                        return "image/png";
                    }
                case 10:
                    {
                        return "application/pdf";
                    }
                case 11:
                    {
                        return "application/vnd.ms-powerpoint";
                    }
                case 12:
                    {
                        return "video/mp2t";
                    }
                case 13:
                    {
                        return "video/webm";
                    }
                case 14:
                    {
                        return "image/webp";
                    }
                case 15:
                    {
                        return "application/vnd.ms-excel";
                    }
                case 16:
                    {
                        return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    }
                case 17:
                    {
                        return "image/heic";
                    }
                case 18:
                    {
                        return "image/heif";
                    }
                // Covers Doc (tag 0). getMimeType also returns Doc for any string it does not
                // know, so this is the string that unrecognized input turns into after going
                // through both methods.
                default:
                    {
                        return "application/msword";
                    }
            }
        }
        /// <summary>
        /// Gets the shared MimeType instance for a MIME string by testing the string against each
        /// known value in turn and returning on the first match. string.Equals with two strings
        /// compares ordinally and is case-sensitive. So "IMAGE/PNG", a value with surrounding
        /// spaces, or one carrying parameters such as "; charset=..." does not match. A null, empty
        /// or unknown string matches nothing and reaches the final else, giving Doc.
        /// </summary>
        public static MimeType getMimeType(string mimeString)
        {
            // Doc is tested first even though it is also the fallback. As a result,
            // "application/msword" and unknown input give the same result, and a caller cannot
            // tell them apart from the return value alone.
            if (string.Equals(mimeString, "application/msword"))
            {
                return MimeType.Doc;
            }
            else
            {
                // Each later test is reached only after every earlier one failed. Because every
                // literal here is distinct, the order of the tests does not change which case is
                // returned.
                if (string.Equals(mimeString, "application/vnd.openxmlformats-officedocument.wordprocessingml.document"))
                {
                    return MimeType.Docx;
                }
                else
                {
                    if (string.Equals(mimeString, "image/gif"))
                    {
                        return MimeType.Gif;
                    }
                    else
                    {
                        if (string.Equals(mimeString, "video/x-msvideo"))
                        {
                            return MimeType.Avi;
                        }
                        else
                        {
                            if (string.Equals(mimeString, "application/octet-stream"))
                            {
                                return MimeType.Bin;
                            }
                            else
                            {
                                if (string.Equals(mimeString, "image/vnd.microsoft.icon"))
                                {
                                    return MimeType.Ico;
                                }
                                else
                                {
                                    if (string.Equals(mimeString, "image/jpeg"))
                                    {
                                        return MimeType.Jpeg;
                                    }
                                    else
                                    {
                                        if (string.Equals(mimeString, "video/mpeg"))
                                        {
                                            return MimeType.Mpeg;
                                        }
                                        else
                                        {
                                            if (string.Equals(mimeString, "video/ogg"))
                                            {
                                                return MimeType.Ogv;
                                            }
                                            else
                                            {
                                                if (string.Equals(mimeString, "image/png"))
                                                {
                                                    return MimeType.Png;
                                                }
                                                else
                                                {
                                                    if (string.Equals(mimeString, "application/pdf"))
                                                    {
                                                        return MimeType.Pdf;
                                                    }
                                                    else
                                                    {
                                                        if (string.Equals(mimeString, "application/vnd.ms-powerpoint"))
                                                        {
                                                            return MimeType.Ppt;
                                                        }
                                                        else
                                                        {
                                                            if (string.Equals(mimeString, "video/mp2t"))
                                                            {
                                                                return MimeType.Ts;
                                                            }
                                                            else
                                                            {
                                                                if (string.Equals(mimeString, "video/webm"))
                                                                {
                                                                    return MimeType.Webm;
                                                                }
                                                                else
                                                                {
                                                                    if (string.Equals(mimeString, "image/webp"))
                                                                    {
                                                                        return MimeType.Webp;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (string.Equals(mimeString, "application/vnd.ms-excel"))
                                                                        {
                                                                            return MimeType.Xls;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (string.Equals(mimeString, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"))
                                                                            {
                                                                                return MimeType.Xlsx;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (string.Equals(mimeString, "image/heic"))
                                                                                {
                                                                                    return MimeType.Heic;
                                                                                }
                                                                                else
                                                                                {
                                                                                    // A second spelling for Heic: the bare upper-case
                                                                                    // "HEIC" is accepted as well as "image/heic". Only
                                                                                    // this exact casing matches. getMime turns the
                                                                                    // result back into "image/heic", not "HEIC".
                                                                                    if (string.Equals(mimeString, "HEIC"))
                                                                                    {
                                                                                        return MimeType.Heic;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (string.Equals(mimeString, "image/heif"))
                                                                                        {
                                                                                            return MimeType.Heif;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // Fallback for every unmatched input, including null
                                                                                            // and the empty string.
                                                                                            return MimeType.Doc;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A closed set of file kinds, shaped as a union whose cases carry no fields; the
        /// CompilationMapping attribute with SumType marks it as one. Each value holds only _tag.
        /// The case properties hand out one shared instance per case, and Equals, GetHashCode and
        /// CompareTo look only at the tag, so two instances with the same tag behave as the same
        /// value. The class is sealed, so no subtype can add state that these comparisons would
        /// miss.
        /// </summary>
        [System.Serializable][System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)][System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")][Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public sealed class MimeType : System.IEquatable<MimeType>, System.Collections.IStructuralEquatable, System.IComparable<MimeType>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Case number from 0 to 18, in the order of the case properties below. getMime
            /// switches on it, and ordering and hashing use it directly. It is readonly, so a value
            /// never changes case after construction.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// One shared instance per case, built once when the type is first initialized. The
            /// case properties return these fields, so two values obtained through the same
            /// property are the same reference as well as equal.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Doc = new MimeType(0);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Docx = new MimeType(1);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Gif = new MimeType(2);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Avi = new MimeType(3);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Bin = new MimeType(4);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Ico = new MimeType(5);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Jpeg = new MimeType(6);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Mpeg = new MimeType(7);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Ogv = new MimeType(8);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Png = new MimeType(9);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Pdf = new MimeType(10);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Ppt = new MimeType(11);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Ts = new MimeType(12);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Webm = new MimeType(13);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Webp = new MimeType(14);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Xls = new MimeType(15);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Xlsx = new MimeType(16);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Heic = new MimeType(17);
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly MimeType _unique_Heif = new MimeType(18);
            /// <summary>
            /// Internal, so outside the assembly new values come only from the case properties.
            /// Nothing here checks that the tag passed in lies within 0 to 18.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal MimeType(int _tag) { this._tag = _tag; }
            /// <summary>
            /// Case property for tag 0. The CompilationMapping attribute on the getter records the
            /// case number, and for every case here it agrees with the tag given to the matching
            /// static field. If a case is added or reordered, both numbers and the strings in
            /// getMime and getMimeType have to move together.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Doc
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Doc; }
            }
            /// <summary>
            /// Each Is property compares _tag with a fixed number and never looks at the reference,
            /// so it is true for any instance carrying that tag, shared or not.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDoc
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 0; }
            }
            /// <summary>
            /// Tag 1; getMime and getMimeType pair it with the wordprocessingml document string.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Docx
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Docx; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDocx
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 1; }
            }
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Gif
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Gif; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsGif
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 2; }
            }
            /// <summary>
            /// Tag 3; paired with "video/x-msvideo" in both directions.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Avi
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Avi; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsAvi
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 3; }
            }
            /// <summary>
            /// Tag 4; paired with "application/octet-stream", the generic binary type, which
            /// getMimeType matches only as that exact string.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Bin
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
                get { return _unique_Bin; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsBin
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 4; }
            }
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Ico
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
                get { return _unique_Ico; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsIco
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 5; }
            }
            /// <summary>
            /// Tag 6; paired with "image/jpeg". getMimeType has no test for other spellings such as
            /// "image/jpg", so those fall back to Doc.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Jpeg
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
                get { return _unique_Jpeg; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsJpeg
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 6; }
            }
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Mpeg
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
                get { return _unique_Mpeg; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsMpeg
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 7; }
            }
            /// <summary>
            /// Tag 8; paired with "video/ogg".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Ogv
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
                get { return _unique_Ogv; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsOgv
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 8; }
            }
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Png
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
                get { return _unique_Png; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsPng
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 9; }
            }
            /// <summary>
            /// Tag 10; paired with "application/pdf".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Pdf
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
                get { return _unique_Pdf; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsPdf
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 10; }
            }
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Ppt
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
                get { return _unique_Ppt; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsPpt
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 11; }
            }
            /// <summary>
            /// Tag 12; paired with "video/mp2t".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Ts
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
                get { return _unique_Ts; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTs
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 12; }
            }
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Webm
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
                get { return _unique_Webm; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsWebm
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 13; }
            }
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Webp
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
                get { return _unique_Webp; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsWebp
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 14; }
            }
            /// <summary>
            /// Tag 15; paired with "application/vnd.ms-excel", while Xlsx at tag 16 takes the
            /// spreadsheetml string.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Xls
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
                get { return _unique_Xls; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsXls
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 15; }
            }
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Xlsx
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
                get { return _unique_Xlsx; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsXlsx
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 16; }
            }
            /// <summary>
            /// Tag 17; the only case that getMimeType reaches from two strings, "image/heic" and
            /// "HEIC".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Heic
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
                get { return _unique_Heic; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsHeic
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 17; }
            }
            /// <summary>
            /// Tag 18, the highest tag. CompareTo therefore sorts Heif after every other case.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static MimeType Heif
            {
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
                get { return _unique_Heif; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsHeif
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag == 18; }
            }
            /// <summary>
            /// Public view of _tag. getMime's switch reads it, so the numbering here is what links
            /// each case to its MIME string.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode][System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _tag; }
            }
            /// <summary>
            /// The class's DebuggerDisplay attribute names this method with the nq option, so the
            /// debugger shows the returned text without quotes. It formats the value through F#
            /// printf with the "%+0.8A" format.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName][System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal object __DebugDisplay()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<MimeType, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Formats the value with F# "%+A" structured printing rather than returning a MIME
            /// string. Callers that need the MIME string go through getMime instead.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<MimeType, string>, Microsoft.FSharp.Core.Unit, string, string, MimeType>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by tag, so values sort in tag order (Doc first, Heif last), not by name or by
            /// MIME string. The result is the raw tag difference rather than just -1, 0 or 1: Png
            /// (9) against Jpeg (6) gives 3. Because tags stay within 0 to 18, the difference stays
            /// within -18 to 18 and cannot overflow.
            /// </summary>
            public int CompareTo(MimeType obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int thisTag = _tag;
                        int otherTag = obj._tag;
                        if (thisTag == otherTag)
                        {
                            return 0;
                        }
                        else
                        {
                            return thisTag - otherTag;
                        }
                    }
                    else
                    {
                        // A null argument sorts before any value, so comparing against null gives
                        // 1.
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Casts the argument, so an object that is not a MimeType throws InvalidCastException.
            /// A null argument casts to null and, through the typed overload, returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((MimeType)obj);
            }
            /// <summary>
            /// Applies the same tag rule as CompareTo(MimeType) and gives the same results,
            /// including 1 for null. Like the single-argument overload, it throws
            /// InvalidCastException for an argument of another type.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                MimeType other = (MimeType)obj;
                if (this != null)
                {
                    if (other != null)
                    {
                        int thisTag = _tag;
                        int otherTag = other._tag;
                        if (thisTag == otherTag)
                        {
                            return 0;
                        }
                        else
                        {
                            return thisTag - otherTag;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (other != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// The hash is the tag itself, 0 to 18. Each case therefore hashes to a distinct value,
            /// and values that Equals treats as equal always hash equally.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    return _tag;
                }
                else
                {
                    return 0;
                }
            }
            /// <summary>
            /// Goes through the comparer overload with the F# generic equality comparer; the result
            /// is still just the tag.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Uses as, so an argument of another type, or null, yields false instead of throwing,
            /// unlike the CompareTo overloads, which cast.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    MimeType other = obj as MimeType;
                    if (other != null)
                    {
                        int thisTag = _tag;
                        int otherTag = other._tag;
                        return thisTag == otherTag;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            /// <summary>
            /// Equality is tag equality, so a freshly constructed instance with tag 9 equals Png. A
            /// null argument is never equal to an instance.
            /// </summary>
            public bool Equals(MimeType obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int thisTag = _tag;
                        int otherTag = obj._tag;
                        return thisTag == otherTag;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            /// <summary>
            /// A null argument or one of another type gives false; otherwise the call defers to the
            /// typed Equals, so the tag decides.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                MimeType other = obj as MimeType;
                if (other != null)
                {
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The metadata that Cloud Storage answers an upload with. downloadTokens is the token a
        /// download address carries.
        /// </summary>
        [System.Serializable]
        public class StorageResponse
        {
            /// <summary>
            /// The only property the class holds. It is a string with no initializer, so it stays
            /// null until assigned.
            /// </summary>
            public string downloadTokens { get; set; }
        }
    }
}
