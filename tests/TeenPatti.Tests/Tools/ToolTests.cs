using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using BranoVex.Interface;
using BranoVex.Interface.Views;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace TeenPatti.Tests.Tools
{
    public class ToolTests
    {
        [Fact]
        public void TheEnumGeneratorWritesACompilableEnumOfAViewsElementNames()
        {
            Engine.Reset();
            var view = ((GameObject) Object.Instantiate(Resources.Load("Views/ViewPopupMessage"))).GetComponent<GuiView>();
            string folder = Application.dataPath + "/Generated/";
            // Clearing the folder first means a file left from an earlier run can't pass the
            // compile step.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }

            GuiViewEnumGenerator.GenerateEnum("BranoVex", "ElementsViewCommonPopupMessage", "/Generated/", view.GetElementNames());

            // The written file, compiled on its own with the SDK's C# compiler, is the enum the popup's controller names.
            Type generated = Compile(folder + "ElementsViewCommonPopupMessage.cs").GetType("BranoVex.Interface.Views.ElementsViewCommonPopupMessage");
            Assert.True(generated.IsEnum);
            // Enum.GetNames orders names by value, so this checks every name and its position.
            Assert.Equal(Enum.GetNames(typeof(ElementsViewCommonPopupMessage)), Enum.GetNames(generated));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheAtlasToolMovesSpritesToANewAtlasAndReportsTheOnesItCannot()
        {
            Engine.Reset();
            var tool = new GameObject("Lobby").AddComponent<AtlasReplaceTool>();
            UIAtlas lobby = Atlas("LobbyAtlas"), table = Atlas("TableAtlas"), lobbyHd = Atlas("LobbyAtlasHD", "Chip", "Coin");
            // Only chip meets both conditions: its atlas is named as an old one, and its sprite
            // exists in the new atlas. The test expects star and felt to stay put and to be warned
            // about. That holds for felt even though "Coin" exists in LobbyAtlasHD.
            UISprite chip = Sprite(tool, "ButtonChips", lobby, "Chip"), star = Sprite(tool, "IconStar", lobby, "Star"), felt = Sprite(tool, "Felt", table, "Coin");
            // Old atlases are matched by name: this one is another object of the same name.
            tool.OldAtlases = new List<UIAtlas> { Atlas("LobbyAtlas") };
            tool.NewAtlases = new List<UIAtlas> { lobbyHd };

            var log = new StringWriter();
            TextWriter console = Console.Out;
            // The tool reports through the console, so output goes to a writer, and finally
            // restores it even if the tool throws.
            Console.SetOut(log);
            try
            {
                tool.UpdateSpritesWithNewAtlases();
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Same(lobbyHd, chip.atlas);
            Assert.Same(lobby, star.atlas);
            Assert.Same(table, felt.atlas);
            // Trim removes a trailing '\r' when lines end in CRLF.
            var warnings = log.ToString().Split('\n').Where(l => l.StartsWith("Warning: ")).Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "Warning: Could not find replacement for IconStar at IconStar", "Warning: Could not find replacement for Felt at Felt" }, warnings);
        }

        static UIAtlas Atlas(string name, params string[] sprites)
        {
            var atlas = new GameObject(name).AddComponent<UIAtlas>();
            atlas.spriteList.AddRange(sprites.Select(s => new UISpriteData { name = s }));
            return atlas;
        }

        static UISprite Sprite(Component parent, string name, UIAtlas atlas, string spriteName)
        {
            var sprite = new GameObject(name).AddComponent<UISprite>();
            sprite.transform.parent = parent.transform;
            sprite.atlas = atlas;
            sprite.spriteName = spriteName;
            return sprite;
        }

        /// <summary>Compiles one file against the runtime's core library with the C# compiler of an SDK beside it.</summary>
        static Assembly Compile(string file)
        {
            string runtime = RuntimeEnvironment.GetRuntimeDirectory();
            // The runtime directory sits at <root>/shared/Microsoft.NETCore.App/<version>/, so
            // going three levels up reaches the install root that holds the dotnet host and sdk.
            string root = Path.GetFullPath(Path.Combine(runtime, "../../.."));
            // This sorts the SDK folders by string, not by version, and takes the last one that
            // contains csc.dll; "9.0.100" sorts after "10.0.100". Last throws if no SDK has the
            // compiler.
            string csc = Directory.GetDirectories(Path.Combine(root, "sdk")).OrderBy(d => d).Select(d => Path.Combine(d, "Roslyn/bincore/csc.dll")).Last(File.Exists);
            string output = Path.Combine(Path.GetDirectoryName(file), Guid.NewGuid() + ".dll");
            var start = new ProcessStartInfo(Path.Combine(root, "dotnet"))
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            // -nostdlib with only CoreLib referenced works because the generated enum needs only
            // core types.
            foreach (string arg in new[] { "exec", csc, "-nologo", "-nostdlib", "-target:library", "-r:" + Path.Combine(runtime, "System.Private.CoreLib.dll"), "-out:" + output, file })
            {
                start.ArgumentList.Add(arg);
            }
            using (Process compiler = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps a full pipe from stalling the
                // compiler. On failure the messages become the assert text.
                string messages = compiler.StandardOutput.ReadToEnd();
                compiler.WaitForExit();
                Assert.True(compiler.ExitCode == 0, messages);
            }
            // Loading from bytes leaves the .dll file closed, so the caller's folder delete can
            // remove it.
            return Assembly.Load(File.ReadAllBytes(output));
        }
    }
}
