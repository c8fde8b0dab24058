/*
 * Gives a subject's student document an id: its resource name's last segment.
 */
namespace PrineNex.Model
{
    public static partial class SubjectModule
    {
        public partial class StudentDocument
        {
            internal string getId() => UserModule.docId(m_name);
        }
    }
}
