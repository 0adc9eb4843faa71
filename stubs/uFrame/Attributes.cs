// Replacement for uFrame's inspector attributes and Invert.Common's event interfaces.
using System;

// The generated views name UFGroup and UFToggleGroup both with and without their namespace, in
// files that import it and files that do not: the global types serve the short names.
[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class UFGroup : Attribute { public UFGroup(string name) { Name = name; } public string Name { get; set; } }

[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class UFToggleGroup : Attribute { public UFToggleGroup(string name) { Name = name; } public string Name { get; set; } }

namespace uFrame.Attributes
{
    public class UFGroup : global::UFGroup { public UFGroup(string name) : base(name) { } }
    public class UFToggleGroup : global::UFToggleGroup { public UFToggleGroup(string name) : base(name) { } }

    [AttributeUsage(AttributeTargets.All)]
    public class InspectorAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class InspectorSelectionAttribute : Attribute { public string TypeName { get; set; } }
}

namespace Invert.Common
{
    public interface IEvent { }
    public interface IEventHandler { }
}
