/*
 * Feeds _Sync pushes to an OOSyncClient and checks the object tree it builds. The tree is kept per
 * sid, with children reached by slash paths, and a value-changed event is bound to one key of one
 * object. The test also checks the server clock offset taken from "tm", and the first-sync flag
 * set by "f".
 */
using System;
using System.Collections.Generic;
using OOSync;
using Xunit;

namespace MelneLor.Tests
{
    public class NetSyncTests
    {
        static QK_JsonValue_Map Payload(string json)
        {
            var map = new QK_JsonValue_Map();
            Assert.True(map.Parse(json));
            return map;
        }

        [Fact]
        public void OOSyncClient_BuildsTheTreeFromASyncPush_AndFiresTheBoundEvent()
        {
            var client = new OOSyncClient();
            var seen = new List<string>();
            var evt = new QKEvent();
            evt.AddCallback(new SharpEventCallback(o => seen.Add(((SyncObj)o).Path + "=" + ((SyncObj)o).GetValue("Level"))));
            // Binds evt to the Level key of the "ply" object under sid 3; the callback logs the
            // object's path and its new value.
            client.BindValueChangedEvent(3, "ply", "Level", evt);

            DateTime server = DateTime.Now.AddMinutes(-10);
            // The server time is sent ten minutes behind local time as a Windows file time, so
            // ToSvrTime can be checked against a known offset.
            Assert.True(client.DoDispatcher(Payload("{\"n\":\"_Sync\",\"sid\":\"3\",\"tm\":\"" + server.ToFileTime()
                + "\",\"d\":{\"ply\":{\"Name\":\"Bob\",\"Level\":\"3\",\"SLHeros\":{\"7\":{\"lv\":\"2\"}}}}}")));
            Assert.False(client.IsFirstOver);
            Assert.Equal("2", client.GetObject(3, "ply/SLHeros/7", false).GetValue("lv"));
            Assert.Equal(new[] { "ply=3" }, seen);
            // The tree belongs to sid 3, so the same path under sid 0 finds nothing.
            Assert.Null(client.GetObject(0, "ply", false));
            // ToSvrTime moves local now by the offset the push set, landing within two seconds of
            // the sent server time.
            Assert.InRange((client.ToSvrTime(3, DateTime.Now) - server).TotalSeconds, -2, 2);

            // Same value: no call; a change calls again; null deletes a child; "f" ends the first sync.
            client.DoDispatcher(Payload("{\"n\":\"_Sync\",\"sid\":\"3\",\"d\":{\"ply\":{\"Level\":\"3\",\"SLHeros\":{\"7\":null}}}}"));
            client.DoDispatcher(Payload("{\"n\":\"_Sync\",\"sid\":\"3\",\"d\":{\"ply\":{\"Level\":\"4\"}},\"f\":\"1\"}"));
            Assert.Equal(new[] { "ply=3", "ply=4" }, seen);
            Assert.Null(client.GetObject(3, "ply/SLHeros/7", false));
            Assert.True(client.IsFirstOver);
            // DoDispatcher returns false for a message whose name is not _Sync.
            Assert.False(client.DoDispatcher(Payload("{\"n\":\"CSync\"}")));

            // Removing the event for the "ply" object also drops its Level binding.
            client.RemoveValueChangedEvent(3, "ply");
            Assert.Null(client.GetValueChangedEvent(3, "ply", "Level"));
        }
    }
}
