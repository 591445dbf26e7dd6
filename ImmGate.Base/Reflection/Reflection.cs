using System.Reflection;

namespace ImmGate.Base.Reflection
{
    public static class Reflection
    {
        /// <summary>
        /// Copies every readable public property of source into the same-named writable property
        /// of dest, and every public field into the same-named field, where the value fits.
        /// </summary>
        public static void MapPropertiesWithFieldsTo(this object source, object dest)
        {
            var destType = dest.GetType();
            foreach (var p in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var target = destType.GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance);
                if (p.CanRead && p.GetIndexParameters().Length == 0 && target != null && target.GetSetMethod() != null
                    && target.PropertyType.IsAssignableFrom(p.PropertyType))
                {
                    target.SetValue(dest, p.GetValue(source, null), null);
                }
            }
            foreach (var f in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var target = destType.GetField(f.Name, BindingFlags.Public | BindingFlags.Instance);
                if (target != null && !target.IsInitOnly && target.FieldType.IsAssignableFrom(f.FieldType))
                {
                    target.SetValue(dest, f.GetValue(source));
                }
            }
        }
    }
}
