/*
 * Uses reflection to set every non-public instance field that carries the Suice Inject attribute
 * and whose declared type is exactly T. Private fields declared in base classes are not returned
 * by GetFields, and a field typed as a base class or interface of T does not match.
 */
using System.Reflection;
using CmnTools.Suice;
using System.Linq;

namespace BranoVex.Util.Extension
{
	public static class PrivateFieldInjectorExtension
	{
		public static void Inject<T>(this object ob, object dependency)
		{
			var fieldsToInject = ob.GetType()
				.GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
				.Where(x => x.GetCustomAttributes(typeof(Inject), true).Length > 0 && x.FieldType == typeof(T));

			foreach (var target in fieldsToInject) {
				target.SetValue(ob, dependency);
			}
		}
	}
}
