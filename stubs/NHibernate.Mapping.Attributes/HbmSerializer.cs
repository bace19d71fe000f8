// Stand-in for NHibernate.Mapping.Attributes, which NuGet does not serve: only the attributes that BeAtividade and
// BeLog use, and HbmSerializer.Default.Serialize(Type), which writes a class's hbm mapping from them.
using System.Reflection;
using System.Text;

namespace NHibernate.Mapping.Attributes;

public class ClassAttribute : Attribute
{
    public string Table;
    public Type NameType;
    public bool Lazy;
}

public class GeneratorAttribute(int position) : Attribute
{
    public string Class;
}

public class PropertyAttribute : Attribute
{
    public string Name;
    public string Column;
    public bool NotNull;
    public Type TypeType;
}

public class IdAttribute(int position) : PropertyAttribute;

public class HbmSerializer
{
    public static readonly HbmSerializer Default = new();

    public Stream Serialize(Type type)
    {
        ClassAttribute classe = type.GetCustomAttribute<ClassAttribute>();
        String xml = $"<hibernate-mapping xmlns=\"urn:nhibernate-mapping-2.2\"><class name=\"{type.FullName}, {type.Assembly.GetName().Name}\" table=\"{classe.Table}\" lazy=\"{classe.Lazy.ToString().ToLower()}\">";
        foreach (PropertyInfo prop in type.GetProperties())
        {
            PropertyAttribute property = prop.GetCustomAttribute<PropertyAttribute>();
            if (property is IdAttribute id)
                xml += $"<id name=\"{id.Name}\" column=\"{id.Column}\"><generator class=\"{prop.GetCustomAttribute<GeneratorAttribute>().Class}\"/></id>";
            else if (property != null)
                xml += $"<property name=\"{property.Name}\" column=\"{property.Column}\" not-null=\"{property.NotNull.ToString().ToLower()}\"{(property.TypeType == null ? "" : $" type=\"{property.TypeType.FullName}\"")}/>";
        }
        return new MemoryStream(Encoding.UTF8.GetBytes(xml + "</class></hibernate-mapping>"));
    }
}
