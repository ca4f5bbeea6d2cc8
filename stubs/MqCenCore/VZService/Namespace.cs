// Stand-in for the maker's VZService namespace: the parts only name it in a using, so it holds one
// empty type.
namespace VZService
{
    public partial class ServiceEntity { }
}
