/*
 * Holds a message text with a timestamp counted in seconds from a fixed epoch, and converts that
 * timestamp to a local DateTime.
 */
using System;

namespace USB
{
    public class VALDEVIKMessage
    {
        uint timestamp;
        String msg;

        public VALDEVIKMessage( String str, uint tstamp )
        {
            msg = str;
            timestamp = tstamp;
        }

        public String getMessage( )
        {
            return msg;
        }

        public UInt32 getTimeStamp( )
        {
            return timestamp;
        }

        public DateTime GetDateTime()
        {
            long t = timestamp;
            t = t * TimeSpan.TicksPerSecond;
            DateTime start = new DateTime(2009, 1, 1, 0, 0, 0);
            DateTime td = new DateTime(start.Ticks + t);
            // During daylight saving one hour is added, so a summer timestamp shows an hour later.
            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(td))
                td = td.AddHours(1);
            return td;
        }
    }
}
