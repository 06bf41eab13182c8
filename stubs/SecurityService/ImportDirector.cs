// Stand-in for the SecurityService library: the only type the code names from it is
// ImportDirector, which the director import page constructs and never uses, so it is an empty
// class.
namespace SecurityService
{
    public class ImportDirector
    {
    }
}
