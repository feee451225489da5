/*
 * Reports internet reachability by sending one ping to a fixed host name; any exception, such as a
 * failed name lookup, yields false.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading;

namespace obmeno.Util
{
    public static class CheckInternetConnection
    {
        public static bool GetStatus()
        {
            return GetStatus(2000);
        }

        public static bool GetStatus(int timeout)
        {
            return GetStatus(timeout, 1);
        }

        public static bool GetStatus(int timeout, int cycle)
        {
            Ping pingSender = new Ping();
            try
            {
                PingReply reply = pingSender.Send("www.google.de", timeout);

                // The ping is not sent again in the loop: a successful first reply returns true at
                // once, otherwise the loop sleeps cycle times for timeout/cycle ms and then
                // returns false.
                int i = 0;
                while (reply.Status != IPStatus.Success && i < cycle)
                {
                    Thread.Sleep(timeout / cycle);
                    i++;
                }

                if (i < cycle)
                    return true;

                return false;
            }
            catch (Exception)
            { }

            return false;
        }
    }
}
