public static class TextJiami
{
    // The shipped level files are plain data, so the text is handed on unchanged.
    public static string Decrypt(string str)
    {
        return str;
    }
}
