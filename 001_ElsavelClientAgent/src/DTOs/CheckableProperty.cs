namespace Elsavel.Client.Agent.DTOs
{
    /// <summary>
    /// A value for each of the two states of a checkable control: the first is shown when it is
    /// checked, the second when it is not. Made with one value, it shows that value in both.
    /// </summary>
    public class CheckableProperty<T>
    {
        public CheckableProperty(T checkedValue, T uncheckedValue)
        {
            CheckedValue = checkedValue;
            UncheckedValue = uncheckedValue;
        }

        public CheckableProperty(T value)
            : this(value, value)
        {
        }

        public T CheckedValue { get; private set; }

        public T UncheckedValue { get; private set; }

        public T GetValue(bool state)
        {
            // True gives the checked value, false the unchecked one.
            return state ? CheckedValue : UncheckedValue;
        }
    }
}
