namespace RawInput_dll
{
    /// <summary>
    /// The keyboard device whose keys a HandleKeyEvent buffers.
    /// </summary>
    class UserDevcieInfo
    {
    }
}
