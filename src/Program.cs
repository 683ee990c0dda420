/*
 * Entry point that waits for console input, then exits.
 */
using System.Windows.Forms;
namespace Components
{
    class Program
    {
        static void Main(string[] args)
        {
            System.Console.Read();
        }
    }
}
