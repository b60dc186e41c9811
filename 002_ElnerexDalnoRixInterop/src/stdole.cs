// The OLE standard types (stdole) that two interop files import; none of its types is used.
namespace stdole
{
}
