/*
 * Tests ClientInterface.ReceiveInstruct. Instructions are built as XML, deserialized with
 * DataReadWrap and passed in with a key, while RecordingHandler instances registered for test-only
 * types note each call they get. Most tests open with InSite, which reruns the same method inside
 * an ASP.NET application host and returns true so the outer run stops; inside the host it returns
 * false and the body runs. The converter test needs no host and runs directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Hosting;
using QuanoMex.Passport.Client;
using QuanoMex.Passport.Proxy;
using Xunit;

namespace QuanoMex.Tests
{
    // LastInstructID and the handler registry are static: every test takes new IDs from s_lastID
    // (the tests of one class run one after another) and instruct types of its own.
    // The endpoint checks the key against PassportKey in the site's web.config, which ASP.NET reads only in
    // a hosted application: each test runs again in one, over a folder whose web.config sets the key "k".
    public class ReceiveInstructTests
    {
        /// <summary>
        /// Starting point for instruction IDs; each Instruct call raises it, so every new
        /// instruction outranks all earlier ones in the same application domain.
        /// </summary>
        static long s_lastID = 1000;
        /// <summary>
        /// The hosted application is created on first use and reused by every later test.
        /// </summary>
        static Site s_site;

        /// <summary>
        /// Deriving from MarshalByRefObject makes CreateApplicationHost return a proxy, so Run
        /// executes inside the hosted domain.
        /// </summary>
        public class Site : MarshalByRefObject
        {
            public void Run(string test, object[] args)
            {
                try
                {
                    // Runs the named test on a fresh instance with the given arguments; there
                    // InSite sees the host and lets the body run.
                    typeof(ReceiveInstructTests).GetMethod(test).Invoke(new ReceiveInstructTests(), args);
                }
                catch (TargetInvocationException e)
                {
                    throw new Exception(e.InnerException.ToString()); // xunit's exceptions don't cross domains
                }
            }
        }

        static bool InSite(object[] args = null, [CallerMemberName] string test = null)
        {
            // Inside the host the caller's body must run instead of starting another host.
            if (HostingEnvironment.IsHosted)
                return false;
            if (s_site == null)
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "passport-site");
                // bin receives a copy of every DLL beside the tests so the hosted domain can load
                // this assembly and the code under test.
                Directory.CreateDirectory(Path.Combine(dir, "bin"));
                File.WriteAllText(Path.Combine(dir, "web.config"),
                    "<configuration><appSettings><add key=\"PassportKey\" value=\"k\" /></appSettings></configuration>");
                foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                    File.Copy(dll, Path.Combine(dir, "bin", Path.GetFileName(dll)), true);
                s_site = (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", dir);
            }
            // test comes from CallerMemberName, and a theory passes its own arguments so the same
            // case runs in the host.
            s_site.Run(test, args);
            return true;
        }

        class RecordingHandler : InstructHandlerBase
        {
            readonly int type;
            readonly string name;
            readonly List<string> log;

            public RecordingHandler(int type, string name, List<string> log)
            {
                this.type = type;
                this.name = name;
                this.log = log;
            }

            public override int InstructType { get { return type; } }

            public override void Execute(int targetID, DateTime instructDateTime, string datas)
            {
                // Records handler name, target, the instruction's time to the minute and its data,
                // in call order.
                log.Add(name + ":" + targetID + ":" + instructDateTime.ToString("yyyy-MM-dd HH:mm") + ":" + datas);
            }
        }

        static string Instruct(int type, int target, string datas)
        {
            // Each call takes the next ID, and the creation time is fixed, so every log line
            // carries the same time.
            return "<InstructProxy><InstructID>" + (++s_lastID) + "</InstructID><InstructType>" + type
                + "</InstructType><TargetID>" + target + "</TargetID><CreateDateTime>2024-05-06T07:08:00</CreateDateTime><Datas>"
                + datas + "</Datas></InstructProxy>";
        }

        static InstructProxy[] Read(params string[] instructs)
        {
            // Wraps the fragments in the array root and deserializes them into the array type that
            // ReceiveInstruct takes.
            return DataReadWrap.Get<InstructProxy[]>("<?xml version=\"1.0\"?><ArrayOfInstructProxy>" + string.Concat(instructs) + "</ArrayOfInstructProxy>");
        }

        [Fact]
        public void HandlersOfTheTypeRunInOrderForEachInstruction()
        {
            if (InSite()) return;

            List<string> log = new List<string>();
            InstructHandlerManager.RegisterHandler(new RecordingHandler(9101, "a", log));
            InstructHandlerManager.RegisterHandler(new RecordingHandler(9101, "b", log));

            new ClientInterface().ReceiveInstruct("k", Read(Instruct(9101, 5, "x"), Instruct(9101, 6, "y")));

            // Each instruction runs every handler of its type in registration order before the
            // next instruction starts.
            Assert.Equal(new[] { "a:5:2024-05-06 07:08:x", "b:5:2024-05-06 07:08:x", "a:6:2024-05-06 07:08:y", "b:6:2024-05-06 07:08:y" }, log);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(-1)]
        public void InstructionNotAboveTheLastSeenIsNotRunAgain(int idOffset)
        {
            if (InSite(new object[] { idOffset })) return;

            List<string> log = new List<string>();
            // Each case gets a type no other case registers, 9200 or 9199.
            int type = 9200 + idOffset;
            InstructHandlerManager.RegisterHandler(new RecordingHandler(type, "a", log));
            InstructProxy[] first = Read(Instruct(type, 1, "x"), Instruct(type, 2, "y"));
            ClientInterface client = new ClientInterface();
            client.ReceiveInstruct("k", first);

            // Offset 0 resends the second instruction with its own ID, and -1 sets it one below
            // the last seen. Neither runs again, so the log keeps only the first two entries.
            first[1].InstructID += idOffset;
            client.ReceiveInstruct("k", new[] { first[1] });

            Assert.Equal(2, log.Count);
        }

        [Fact]
        public void NewInstructionsAfterAnOldOneInTheBatchStillRun()
        {
            if (InSite()) return;

            List<string> log = new List<string>();
            InstructHandlerManager.RegisterHandler(new RecordingHandler(9250, "a", log));
            InstructProxy[] batch = Read(Instruct(9250, 1, "x"), Instruct(9250, 2, "y"), Instruct(9250, 3, "z"));
            ClientInterface client = new ClientInterface();
            // Receiving the second instruction first makes its ID the last seen. The full batch
            // then skips the first two, one lower and one equal, yet still runs the third.
            client.ReceiveInstruct("k", new[] { batch[1] });

            client.ReceiveInstruct("k", batch);

            Assert.Equal(new[] { "a:2:2024-05-06 07:08:y", "a:3:2024-05-06 07:08:z" }, log);
        }

        [Fact]
        public void KeyOtherThanTheSettingRunsNothing()
        {
            if (InSite()) return;

            List<string> log = new List<string>();
            InstructHandlerManager.RegisterHandler(new RecordingHandler(9260, "a", log));
            InstructProxy[] batch = Read(Instruct(9260, 1, "x"));

            // A wrong key runs nothing. Running the same batch with "k" afterwards shows the
            // rejected call did not mark its IDs as seen.
            new ClientInterface().ReceiveInstruct("forged", batch);
            Assert.Empty(log);
            new ClientInterface().ReceiveInstruct("k", batch);

            Assert.Equal(new[] { "a:1:2024-05-06 07:08:x" }, log);
        }

        [Fact]
        public void EnumOrGuidThatDoesNotParseGivesFalse()
        {
            // Runs without a host. Enum and Guid? text that does not parse gives false, and the
            // generic form maps the lower-case "friday" to Friday.
            object result;
            Assert.False(StringConverter.TryParse(typeof(DayOfWeek), "someday", out result));
            Assert.False(StringConverter.TryParse(typeof(Guid?), "not-a-guid", out result));
            Assert.Equal(DayOfWeek.Friday, StringConverter.TryParse<DayOfWeek>("friday"));
        }

        [Fact]
        public void TypeWithNoHandlerIsPassedOver()
        {
            if (InSite()) return;

            List<string> log = new List<string>();
            InstructHandlerManager.RegisterHandler(new RecordingHandler(9302, "a", log));

            // 9301 has no registered handler, so it is passed over and the 9302 instruction after
            // it still runs.
            new ClientInterface().ReceiveInstruct("k", Read(Instruct(9301, 1, "x"), Instruct(9302, 2, "y")));

            Assert.Equal(new[] { "a:2:2024-05-06 07:08:y" }, log);
        }
    }
}
