/*
 * Holds one static string field that any code in the program can share.
 */
namespace JaldeVo
{
    static class globalVars
    {
        public static string serialPortNr;
    }
}
