/*
 * Defines inspector attributes that carry a display name, with one subclass per value kind:
 * object, the three vector sizes, bool, int, float, colour and string. They hold only the name and
 * add no behaviour of their own.
 */
using UnityEngine;

/// <summary>
/// Abstract, so only the typed subclasses can be applied; each of them passes its name straight
/// through.
/// </summary>
public abstract class ReadOnlyPropertyAttribute : PropertyAttribute {
    public ReadOnlyPropertyAttribute(string displayName) {
        Displayname = displayName;
    }
    
    /// <summary>
    /// Set once in the constructor and read-only afterwards.
    /// </summary>
    public string Displayname {
        get;
        private set;
    }
}

public class ReadOnlyObjectAttribute : ReadOnlyPropertyAttribute {
    public ReadOnlyObjectAttribute(string displayName) : base(displayName) {
    }
}

public class ReadOnlyVector2Attribute : ReadOnlyPropertyAttribute {
    public ReadOnlyVector2Attribute(string displayName) : base(displayName) {
    }
}

public class ReadOnlyVector3Attribute : ReadOnlyPropertyAttribute {
    public ReadOnlyVector3Attribute(string displayName) : base(displayName) {
    }
}

public class ReadOnlyVector4Attribute : ReadOnlyPropertyAttribute {
    public ReadOnlyVector4Attribute(string displayName) : base(displayName) {
    }
}

public class ReadOnlyBoolAttribute : ReadOnlyPropertyAttribute {
    public ReadOnlyBoolAttribute(string displayName) : base(displayName) {
    }
}

public class ReadOnlyIntAttribute : ReadOnlyPropertyAttribute {
    public ReadOnlyIntAttribute(string displayName) : base(displayName) {
    }
}

public class ReadOnlyFloatAttribute : ReadOnlyPropertyAttribute {
    public ReadOnlyFloatAttribute(string displayName) : base(displayName) {
    }
}

public class ReadOnlyColorAttribute : ReadOnlyPropertyAttribute {
    public ReadOnlyColorAttribute(string displayName) : base(displayName) {
    }
}

public class ReadOnlyStringAttribute : ReadOnlyPropertyAttribute {
    public ReadOnlyStringAttribute(string displayName) : base(displayName) {
    }
}
