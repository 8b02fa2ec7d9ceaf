/*
 * Checks the event provider for _ICommCntrManagerEvents against a fake connection point container.
 * Adding a handler makes the provider look up the connection point by the interface GUID and
 * advise a sink for it. Removing the handler unadvises that sink, and disposing unadvises every
 * sink that remains. Point hands out increasing cookies and delivers server calls to each advised
 * sink, and Container records every lookup and can be told to fail.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using Autodesk;
using Xunit;

namespace Tests.Part003
{
    public class EventProviderTests
    {
        /// <summary>
        /// Sinks are keyed by cookie, and cookies count up from 1 and are never reused, so the
        /// tests can see which sink was removed.
        /// </summary>
        private sealed class Point : IConnectionPoint
        {
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            private int next;

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++next;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                // An unknown cookie throws, so a double or wrong unadvise by the provider makes
                // the test fail.
                if (!Sinks.Remove(dwCookie))
                    throw new ArgumentException("unknown cookie");
            }

            public void GetConnectionInterface(out Guid pIID) => throw new NotSupportedException();
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotSupportedException();
            public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();

            public void Fire(Action<_ICommCntrManagerEvents> call)
            {
                // Iterates over a copy so that a sink unadvising during the call cannot break the
                // enumeration.
                foreach (object sink in new List<object>(Sinks.Values))
                    call((_ICommCntrManagerEvents)sink);
            }
        }

        private sealed class Container : IConnectionPointContainer
        {
            public readonly Point Point = new Point();
            public readonly List<Guid> Lookups = new List<Guid>();
            /// <summary>
            /// When set, FindConnectionPoint throws after recording the lookup, acting as a server
            /// with no such connection point.
            /// </summary>
            public bool Refuse;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                Lookups.Add(riid);
                if (Refuse)
                    throw new ArgumentException("no such connection point");
                ppCP = Point;
            }

            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
        }

        [Fact]
        public void ServerEventsReachOnlyTheirHandlersUntilRemovedOrDisposed()
        {
            var container = new Container();
            var provider = new _ICommCntrManagerEvents_EventProvider(container);
            _ICommCntrManagerEvents_Event events = provider;
            var data = new List<int>();
            int states = 0, demands = 0;
            _ICommCntrManagerEvents_NewDataStateEventHandler onData = d => data.Add(d);
            _ICommCntrManagerEvents_OnStateEventHandler onState = () => states++;

            events.NewDataState += onData;
            events.OnState += onState;
            events.OnDemandState += () => demands++;

            // Three adds cause only one lookup, so the provider keeps the connection point once it
            // has one.
            Assert.Equal(new[] { typeof(_ICommCntrManagerEvents).GUID }, container.Lookups);
            // Each handler gets its own sink, with cookies 1 to 3 in the order the handlers were
            // added.
            Assert.Equal(new[] { 1, 2, 3 }, container.Point.Sinks.Keys);

            container.Point.Fire(s => s.NewDataState(7));
            container.Point.Fire(s => s.OnState());
            Assert.Equal(new[] { 7 }, data);
            Assert.Equal(1, states);
            Assert.Equal(0, demands);

            events.NewDataState += onData;
            events.NewDataState -= onData;
            events.OnState -= onState;
            // Cookies 1 and 2 are gone and 4 remains, so removing a delegate added twice unadvises
            // the earliest of its sinks.
            Assert.Equal(new[] { 3, 4 }, container.Point.Sinks.Keys);
            container.Point.Fire(s => s.OnState());
            container.Point.Fire(s => s.NewDataState(8));
            Assert.Equal(1, states);
            Assert.Equal(new[] { 7, 8 }, data);

            // Dispose ends in Marshal.ReleaseComObject, which only a real COM object passes.
            try { provider.Dispose(); } catch (ArgumentException) { }
            // Every sink is unadvised even though the final release throws for this fake object.
            Assert.Empty(container.Point.Sinks);
        }

        [Fact]
        public void FailedLookupIsRetriedByTheNextAdd()
        {
            var container = new Container { Refuse = true };
            _ICommCntrManagerEvents_Event events = new _ICommCntrManagerEvents_EventProvider(container);
            int states = 0;

            // The lookup failure reaches the caller of the add.
            Assert.Throws<ArgumentException>(() => events.OnState += () => states++);
            container.Refuse = false;
            events.OnState += () => states++;

            // The failure was not cached: the next add looks the connection point up again.
            Assert.Equal(2, container.Lookups.Count);
            container.Point.Fire(s => s.OnState());
            Assert.Equal(1, states);
        }
    }
}
