/*
 * Restores text by XOR-ing each character with a key; callers outside this assembly get null
 * instead.
 */
using System.Linq;
using System.Text;

internal class Module1
{
    public static string DecodeString(string text,int key){if(System.Reflection.Assembly.GetExecutingAssembly().FullName==System.Reflection.Assembly.GetCallingAssembly().FullName){StringBuilder n=new StringBuilder();string s=text;for(int x=0;x<s.Length;x++){char c=s[x];n.Append((char)(c^key));}return n.ToString();}return null;
}

}
