using System;
using System.Collections.Generic;
using QuanoMex.Passport.Client;
using QuanoMex.Passport.Proxy;
using Xunit;

namespace QuanoMex.Tests
{
    // LastInstructID and the handler registry are static: every test takes new IDs from s_lastID
    // (the tests of one class run one after another) and instruct types of its own.
    public class ReceiveInstructTests
    {
        static long s_lastID = 1000;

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
                log.Add(name + ":" + targetID + ":" + instructDateTime.ToString("yyyy-MM-dd HH:mm") + ":" + datas);
            }
        }

        static string Instruct(int type, int target, string datas)
        {
            return "<InstructProxy><InstructID>" + (++s_lastID) + "</InstructID><InstructType>" + type
                + "</InstructType><TargetID>" + target + "</TargetID><CreateDateTime>2024-05-06T07:08:00</CreateDateTime><Datas>"
                + datas + "</Datas></InstructProxy>";
        }

        static InstructProxy[] Read(params string[] instructs)
        {
            return DataReadWrap.Get<InstructProxy[]>("<?xml version=\"1.0\"?><ArrayOfInstructProxy>" + string.Concat(instructs) + "</ArrayOfInstructProxy>");
        }

        [Fact]
        public void HandlersOfTheTypeRunInOrderForEachInstruction()
        {
            List<string> log = new List<string>();
            InstructHandlerManager.RegisterHandler(new RecordingHandler(9101, "a", log));
            InstructHandlerManager.RegisterHandler(new RecordingHandler(9101, "b", log));

            new ClientInterface().ReceiveInstruct("k", Read(Instruct(9101, 5, "x"), Instruct(9101, 6, "y")));

            Assert.Equal(new[] { "a:5:2024-05-06 07:08:x", "b:5:2024-05-06 07:08:x", "a:6:2024-05-06 07:08:y", "b:6:2024-05-06 07:08:y" }, log);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(-1)]
        public void InstructionNotAboveTheLastSeenIsNotRunAgain(int idOffset)
        {
            List<string> log = new List<string>();
            int type = 9200 + idOffset;
            InstructHandlerManager.RegisterHandler(new RecordingHandler(type, "a", log));
            InstructProxy[] first = Read(Instruct(type, 1, "x"), Instruct(type, 2, "y"));
            ClientInterface client = new ClientInterface();
            client.ReceiveInstruct("k", first);

            first[1].InstructID += idOffset;
            client.ReceiveInstruct("k", new[] { first[1] });

            Assert.Equal(2, log.Count);
        }

        [Fact]
        public void TypeWithNoHandlerIsPassedOver()
        {
            List<string> log = new List<string>();
            InstructHandlerManager.RegisterHandler(new RecordingHandler(9302, "a", log));

            new ClientInterface().ReceiveInstruct("k", Read(Instruct(9301, 1, "x"), Instruct(9302, 2, "y")));

            Assert.Equal(new[] { "a:2:2024-05-06 07:08:y" }, log);
        }
    }
}
