/// <summary>
/// Stores two independent doubles as read-write properties that keep any assigned value, NaN
/// included.
/// </summary>
public sealed class ValueHolder {
    private double fieldA;
    private double fieldB;
    /// <summary>
    /// Both values start at 0.0 because the constructor sets nothing.
    /// </summary>
    public ValueHolder() {
    }
    public double Primary {
        get {
            return fieldA;
        }
        set {
            fieldA = value;
        }
    }
    public double Secondary {
        get {
            return fieldB;
        }
        set {
            fieldB = value;
        }
    }
}
