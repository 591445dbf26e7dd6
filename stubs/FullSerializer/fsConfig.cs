// Stands in for FullSerializer's fsConfig: the member-selection settings fsSerializer honours.
namespace FullSerializer
{
    public class fsConfig
    {
        public bool EnablePropertySerialization = true;
        public fsMemberSerialization DefaultMemberSerialization = fsMemberSerialization.Default;
        public bool SerializeNonPublicSetProperties = true;
        public bool SerializeNonAutoProperties = false;
        public bool SerializeNonPublicFields = true;
    }
}
