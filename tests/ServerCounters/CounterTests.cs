/*
 * Checks the counter table that ServerCounters builds and how a Counter turns a raw statistics
 * block into values. Each test builds a counter set, points SetValue at a GSMS struct in memory,
 * and reads back Value, a per-second rate or a scaled form. SetValue takes the block's address, a
 * flag for reversed byte order, and the interval in milliseconds as its last argument. Per-second
 * rates come from the change between two calls on the same Counter. The autoscale cases run
 * SetValue on a task with a time limit, so a loop that never ends fails the test instead of
 * stalling the run.
 */
using System;
using System.Runtime.InteropServices;
using TorraTra.ServerCounters;
using TorraTra.ServerMonitor;
using Xunit;

namespace Tests.ServerCounters
{
    public class CounterTests
    {
        [Fact]
        public void SystemCountersHoldTheNamesTheGaugesRead()
        {
            global::TorraTra.ServerCounters.ServerCounters counters =
                new global::TorraTra.ServerCounters.ServerCounters(global::TorraTra.ServerCounters.ServerCounters.COUNTERS_TYPE.VeltaLinNewCounters);
            // Every listed field name must have an entry in the set built for this counters type.
            foreach (string name in new[] { "sct_dbhit", "sct_dbrqs", "sct_ibhit", "sct_trbeg", "sctlokcur", "sctismaddcnt",
                "sctsync_dosfls", "sctwlgbyt", "sctbufcnt", "sctdatcnt", "sct_mxbuf", "sct_dxbuf" })
            {
                Assert.NotNull(counters.Counters[name]);
            }
            Assert.Equal(global::TorraTra.ServerCounters.ServerCounters.COUNTER_CATEGORY.LOCKS, counters.Counters["sctlokcur"].Category);
            Assert.Equal("sctlokcur", counters.Counters["sctlokcur"].ShortDesc);
            Assert.False(counters.Counters["client_ver"].InPerfMon);
        }

        [Fact]
        public unsafe void CountersReadTheirFieldAndArrayElement()
        {
            global::TorraTra.ServerCounters.ServerCounters counters =
                new global::TorraTra.ServerCounters.ServerCounters(global::TorraTra.ServerCounters.ServerCounters.COUNTERS_TYPE.SYSTEM_SNAPSHOT);
            GSMS s = new GSMS();
            s.sct_dbhit = 1234;
            byte* p = (byte*)&s;
            *(long*)(p + (int)Marshal.OffsetOf(typeof(GSMS), "sctchkpnt") + 2 * 8) = 77;

            Counter hit = counters.Counters["sct_dbhit"];
            Counter chk = counters.Counters["sctchkpnt[2]"];
            hit.SetValue(p, false, 1, 1000);
            chk.SetValue(p, false, 1, 1000);

            Assert.Equal(1234, hit.Value);
            Assert.Equal(77, chk.Value);
        }

        [Fact]
        public unsafe void RateIsPerSecondOfTheIntervalAndNeverNegative()
        {
            global::TorraTra.ServerCounters.ServerCounters counters =
                new global::TorraTra.ServerCounters.ServerCounters(global::TorraTra.ServerCounters.ServerCounters.COUNTERS_TYPE.SYSTEM_SNAPSHOT);
            Counter c = counters.Counters["sct_trbeg"];
            GSMS s = new GSMS();

            s.sct_trbeg = 1000;
            // The first reading has no earlier value to compare with, so the expected rate is 0.
            c.SetValue((byte*)&s, false, 1, 2000);
            Assert.Equal(0, c.ValuePerSecond);

            s.sct_trbeg = 1500;
            // The count rose by 500 over a 2000 ms interval, so 500 / 2 s = 250 per second.
            // ScaledValue shows the raw 1500 as 1.5.
            c.SetValue((byte*)&s, false, 1, 2000);
            Assert.Equal(250, c.ValuePerSecond);
            Assert.Equal(1.5, c.ScaledValue);

            // A count that drops (a server restart) shows no rate rather than a negative one.
            s.sct_trbeg = 100;
            c.SetValue((byte*)&s, false, 1, 2000);
            Assert.Equal(0, c.ValuePerSecond);
        }

        [Fact]
        public unsafe void SmoothAutoscaleRaisesTheGaugesCeilingOfOneStepByStep()
        {
            // As 013's transaction gauges set it up: a ceiling of 1 that smooth autoscale raises.
            global::TorraTra.ServerCounters.ServerCounters counters =
                new global::TorraTra.ServerCounters.ServerCounters(global::TorraTra.ServerCounters.ServerCounters.COUNTERS_TYPE.SYSTEM_SNAPSHOT);
            Counter c = counters.Counters["sct_trbeg"];
            // A divisor of 1000 with a ceiling of 1 means any rise above 1000 a second is over the
            // gauge and forces autoscale.
            c.DivisorPerSecond = 1000;
            c.MaxValuePerSecond = 1;
            c.AutoScaleMode = global::TorraTra.ServerCounters.ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
            // Unmanaged memory gives a pointer that stays valid inside the lambda on another
            // thread, which the address of a stack struct could not.
            IntPtr s = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GSMS)));
            Marshal.StructureToPtr(new GSMS { sct_trbeg = 1000 }, s, false);
            c.SetValue((byte*)s, false, 1, 1000);
            Marshal.StructureToPtr(new GSMS { sct_trbeg = 5500 }, s, false);
            // Wait returns false if SetValue is still running after 5000 ms, so a raise that never
            // reaches the rate fails the assertion below.
            bool done = System.Threading.Tasks.Task.Run(() => { c.SetValue((byte*)s, false, 1, 1000); }).Wait(5000);
            Assert.True(done);
            // 4.5 begins a second (per 1000) on a scale raised from 1 to 5, as the gauge shows it.
            Assert.Equal(4.5, c.ScaledValuePerSecond);
            Assert.Equal(5, c.MaxValuePerSecond);
        }

        [Fact]
        public unsafe void MultiplyAutoscaleWithACeilingOfOneEnds()
        {
            global::TorraTra.ServerCounters.ServerCounters counters =
                new global::TorraTra.ServerCounters.ServerCounters(global::TorraTra.ServerCounters.ServerCounters.COUNTERS_TYPE.SYSTEM_SNAPSHOT);
            Counter c = counters.Counters["sct_dbrqs"];
            // With divisor 1, a value of 5 is over the ceiling of 1. MULTIPLY mode must raise the
            // ceiling and return, and Value stays the unscaled 5.
            c.Divisor = 1;
            c.MaxValue = 1;
            c.AutoScaleMode = global::TorraTra.ServerCounters.ServerCounters.AUTOSCALE_MODE.MULTIPLY;
            IntPtr s = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GSMS)));
            Marshal.StructureToPtr(new GSMS { sct_dbrqs = 5 }, s, false);
            bool done = System.Threading.Tasks.Task.Run(() => { c.SetValue((byte*)s, false, 1, 1000); }).Wait(5000);
            Assert.True(done);
            Assert.Equal(5, c.Value);
        }

        [Fact]
        public unsafe void ValuesOfTheOtherByteOrderAreReversed()
        {
            global::TorraTra.ServerCounters.ServerCounters counters =
                new global::TorraTra.ServerCounters.ServerCounters(global::TorraTra.ServerCounters.ServerCounters.COUNTERS_TYPE.SYSTEM_SNAPSHOT);
            Counter c = counters.Counters["sct_dbrqs"];
            GSMS s = new GSMS();
            s.sct_dbrqs = ctmon.RevInt64(42);
            // Passing true tells SetValue the block is in the other byte order. The field holds 42
            // reversed by RevInt64, so the read must turn it back into 42.
            c.SetValue((byte*)&s, true, 1, 1000);
            Assert.Equal(42, c.Value);
        }
    }
}
