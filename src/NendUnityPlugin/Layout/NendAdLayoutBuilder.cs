/*
 * Declares one contract whose only member, Build, returns the layout as a string.
 */
namespace NendUnityPlugin.Layout
{
    public interface NendAdLayoutBuilder
    {
        string Build();
    }
}
