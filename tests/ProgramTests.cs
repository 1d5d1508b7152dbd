using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Excle2Json.Tests
{
    // GlobalData and the current folder are shared by the whole process, so all tests of the
    // start stand in this one class, which xunit runs one test at a time.
    public class ProgramTests
    {
        // Runs Main in a new empty folder; with a main sheet named, writes config.txt first through
        // Config.getConfig(). Returns what Main printed.
        static string run(string file, string file_h5)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            if (file != null)
            {
                GlobalData.col = 3; GlobalData.row = 3; GlobalData.key = 1;
                GlobalData.file = Path.Combine(AppContext.BaseDirectory, file);
                GlobalData.col_h5 = 4; GlobalData.row_h5 = 2; GlobalData.key_h5 = 4;
                GlobalData.file_h5 = file_h5 == "" ? "" : Path.Combine(AppContext.BaseDirectory, file_h5);
                File.WriteAllText("config.txt", Config.getConfig());
            }
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Program.Main(new string[0]);
            return output.ToString();
        }

        static JsonElement json(string name)
        {
            return JsonDocument.Parse(File.ReadAllText(name)).RootElement;
        }

        [Fact]
        public void FirstRunWritesConfigAndNoJson()
        {
            run(null, null);
            Assert.Equal(Config.getConfig(), File.ReadAllText("config.txt"));
            Assert.Empty(Directory.GetFiles(".", "*.json"));
        }

        // The h5 sheet's key column (4) is not the main sheet's (1).
        [Fact]
        public void WritesOneJsonPerTextColumnFromBothSheets()
        {
            string output = run("main.xlsx", "h5.xlsx");
            Assert.Contains("en.json", output);
            Assert.Contains("zh.json", output);
            JsonElement en = json("en.json");
            Assert.Equal("Say \"hi\"\\", en.GetProperty("hello").GetString());
            Assert.Equal("Start", en.GetProperty("start").GetString());
            JsonElement zh = json("zh.json");
            Assert.Equal("你好", zh.GetProperty("hello").GetString());
            Assert.Equal("开始", zh.GetProperty("start").GetString());
        }

        [Fact]
        public void WithoutH5SheetWritesMainPairsAndEmptyCellAsEmptyText()
        {
            run("main.xlsx", "");
            JsonElement zh = json("zh.json");
            Assert.Equal(2, zh.EnumerateObject().Count());
            Assert.Equal("", zh.GetProperty("bye").GetString());
        }
    }
}
