using System.ComponentModel;
using System.Reflection;

namespace Mimelin.Client.Mobile.Helpers;

public class EnumHelper
{
    public static string GetEnumDescription(Enum value)
    {
        // Flag combinations or undefined values give no matching field, and fall back to the name.
        var field = value.GetType().GetField(value.ToString());
        var attribute = field?.GetCustomAttribute(typeof(DescriptionAttribute)) as DescriptionAttribute;
        // Members without a Description attribute fall back to their declared name.
        return attribute != null ? attribute.Description : value.ToString();
    }
}
