/*
 * Event delegate types that hand on a tag instance, document or tag type.
 */
namespace Velnolix.datastructure
{
    public delegate void TagInstanceDelegate(TagInstance instance);
}

namespace Velnolix
{
    public delegate void DocumentDelegate(Document doc);

    public delegate void TagTypeDelegate(TagType type);
}
