// Stand-in for the outside calculation library (LeoCalc): its binary-file reader. The program
// only creates one (AppSettings.BinaryFileAccess) and calls nothing on it.
namespace LeoCalc
{
    public class AccessingBinaryFile
    {
    }
}
