using System;


/// <summary>
/// Comment item whose value can be replaced by a custom string; while the custom value is null, the
/// base value shows through.
/// </summary>
public sealed class CommentItem : Item
{
    private String _customValue;

    #region Constructors
    internal CommentItem(ParentScope scope, int op) : base(ItemKind.Comment, scope, op)
    {
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Gets the custom value, or the base value when none is set
    /// </summary>
    public String GetCustomValue()
    {
        if (_customValue == null)
        {
            return base.Value;
        }
        return _customValue;
    }

    /// <summary>
    /// Sets the custom value
    /// </summary>
    public void SetCustomValue(String value)
    {
        // Setting null brings back the base value.
        _customValue = value;
    }
    #endregion

    /// <summary>
    /// Gets or sets the value, falling back to the base value when none is set.
    /// </summary>
    public override String Value
    {
        get
        {
            if (_customValue == null)
            {
                return base.Value;
            }
            return _customValue;
        }
        set
        {
            // The setter stores only the override; the base value is left unchanged and comes back
            // if null is assigned.
            _customValue = value;
        }
    }

    /// <summary>
    /// Gets the value as displayed, wrapped when a custom value is set.
    /// </summary>
    public override String DisplayValue
    {
        get
        {
            if (_customValue == null)
            {
                return base.DisplayValue;
            }
            // Only a custom value is wrapped in the two resource strings; the base display value
            // is returned as it is.
            return StringResources.oy(-1466193721) + _customValue + StringResources.oy(-1466193668);
        }
    }
}
