// Stand-in for the maker's Entities.DB.Tables namespace: the parts only name it in a using, so it
// holds one empty type.
namespace Entities.DB.Tables
{
    public partial class TableEntity { }
}
