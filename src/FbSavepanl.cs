/// <summary>
/// Facebook save popup: -1 logged in (sign out), 0 login prompt, 1 sync done, 2 login failed.
/// </summary>
public class FbSavepanl : tanchuang
{
    public static void open(int n)
    {
        throw new System.NotImplementedException("Facebook cloud save, gift codes and notifications");
    }
}
