// Stands in for FullSerializer's fsAotVersionInfo, which fsIAotConverter names; nothing reads it here.
namespace FullSerializer
{
    public struct fsAotVersionInfo
    {
    }
}
