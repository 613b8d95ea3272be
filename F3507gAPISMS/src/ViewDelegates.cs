namespace F3507gAPI_SMS
{
    // Cross-thread calls from the presenters into the views (Control.Invoke).
    public delegate void SetFunction();
    public delegate void SetBooleanFunction(bool value);
    public delegate void SetStringFunction(string text);
    public delegate void SetFunctionInt(int value);
    public delegate void SetFunction3Int(int value1, int value2, int value3);
}
