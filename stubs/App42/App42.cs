// Stands in for the App42 Unity plugin: the project names its namespace in a using line and uses none of its types.
namespace com.shephertz.app42.unity.plugin
{
}
