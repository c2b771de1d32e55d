using System;
using DorlaTo.Simulate;

namespace DorlaTo.Simulate.Example
{
    /// <summary>
    /// Does the part of the Unity content that loads DorlaTo.Simulate: creates UnityUntil1 and
    /// prints its two codes, the scene code for the scene named by the first argument.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            UnityUntil1 until = new UnityUntil1();
            Console.WriteLine(until.ActivateCode());
            Console.WriteLine(until.LoadSceneCode(args.Length > 0 ? args[0] : ""));
        }
    }
}
