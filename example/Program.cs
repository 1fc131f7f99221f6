using System;
namespace TELTATRO.Example
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args) { }
    }
}
