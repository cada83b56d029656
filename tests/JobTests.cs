/*
 * Checks the program end to end: each test writes small 48 kHz stereo WAV files into its own
 * temporary folder with WriteWav, runs the program there through Run, and compares the exit code,
 * console text and written bytes with what Btsnd rebuilds from the same Samples. Because Run sets
 * that folder as the working directory, relative -in and -out names resolve inside it.
 */
using System;
using System.Buffers.Binary;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace quaderia.wupsound.tests
{
	// Runs the built wav2btsnd.dll as its own process, as a user runs it, since the program ends through System.exit.
	public class JobTests : IDisposable
	{
		// three stereo frames, positive and negative
		private static readonly short[] Samples = { 1, -2, 300, -32768, 32767, 0x1234 };

		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own folder and never
		/// sees another test's files.
		/// </summary>
		private readonly string dir = Directory.CreateTempSubdirectory("wav2btsnd").FullName;

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		private (int code, string output, string error) Run(params string[] args)
		{
			ProcessStartInfo info = new ProcessStartInfo("dotnet");
			info.ArgumentList.Add(typeof(Starter).Assembly.Location);
			foreach (string arg in args)
			{
				info.ArgumentList.Add(arg);
			}
			info.WorkingDirectory = dir;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			using (Process process = Process.Start(info))
			{
				// stderr is read asynchronously while stdout is read to the end, so a full pipe on
				// either side cannot stall the child.
				Task<string> error = process.StandardError.ReadToEndAsync();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return (process.ExitCode, output, error.Result);
			}
		}

		private byte[] Read(string name)
		{
			return File.ReadAllBytes(Path.Combine(dir, name));
		}

		private void WriteWav(string name, int rate)
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(dir, name))))
			{
				writer.Write("RIFF"u8);
				// The RIFF size counts everything after this field: 36 header bytes plus the data,
				// here 36 + 6 * 2 = 48.
				writer.Write(36 + Samples.Length * 2);
				writer.Write("WAVEfmt "u8);
				writer.Write(16);
				writer.Write((short)1);
				writer.Write((short)2);
				writer.Write(rate);
				// Byte rate and block align follow from two channels of two bytes: 48000 * 4 =
				// 192000 bytes a second, 4 bytes a frame.
				writer.Write(rate * 4);
				writer.Write((short)4);
				writer.Write((short)16);
				writer.Write("data"u8);
				writer.Write(Samples.Length * 2);
				foreach (short sample in Samples)
				{
					writer.Write(sample);
				}
			}
		}

		/// <summary>
		/// Big-endian target and loop value, then each sample big-endian: Btsnd(2, 0) starts 00 00
		/// 00 02 00 00 00 00 00 01 FF FE for the samples 1 and -2.
		/// </summary>
		private static byte[] Btsnd(int target, int loop)
		{
			byte[] expected = new byte[8 + Samples.Length * 2];
			BinaryPrimitives.WriteInt32BigEndian(expected.AsSpan(0), target);
			BinaryPrimitives.WriteInt32BigEndian(expected.AsSpan(4), loop);
			for (int i = 0; i < Samples.Length; i++)
			{
				BinaryPrimitives.WriteInt16BigEndian(expected.AsSpan(8 + i * 2), Samples[i]);
			}
			return expected;
		}

		[Fact]
		public void NoArgumentsPrintsUsage()
		{
			(int code, string output, string error) = Run();
			Assert.Equal(0, code);
			Assert.StartsWith("WAV to btsnd 0.1 alpha\nUsage:\njava -jar wav2btsnd.jar -in <infile> <optional args>\n", output);
			Assert.Contains("-tvOnly makes sound only hearable on tv.", output);
		}

		[Fact]
		public void WavBecomesBigEndianBtsnd()
		{
			WriteWav("a.wav", 48000);
			(int code, string output, string error) = Run("-in", "a.wav", "-out", "b");
			Assert.Equal(0, code);
			Assert.Contains("Saved to b.btsnd", output);
			Assert.Equal(Btsnd(2, 0), Read("b.btsnd"));
		}

		[Fact]
		public void LoopPointAndNoLoopSetTheLoopSample()
		{
			WriteWav("a.wav", 48000);
			Run("-in", "a.wav", "-out", "l", "-loopPoint", "3");
			Run("-in", "a.wav", "-out", "n", "-noLoop");
			Assert.Equal(Btsnd(2, 3), Read("l.btsnd"));
			// With -noLoop the expected loop value is 4, and the file carries four zero bytes past
			// the samples.
			Assert.Equal(Btsnd(2, 4).Concat(new byte[4]), Read("n.btsnd"));
		}

		[Fact]
		public void GamepadOnlyAndTvOnlySetTheTarget()
		{
			WriteWav("a.wav", 48000);
			Run("-in", "a.wav", "-out", "g", "-gamepadOnly");
			Run("-in", "a.wav", "-out", "t", "-tvOnly");
			Assert.Equal(Btsnd(1, 0), Read("g.btsnd"));
			Assert.Equal(Btsnd(0, 0), Read("t.btsnd"));
		}

		[Fact]
		public void MakeWavTurnsTheBtsndBackIntoTheWav()
		{
			WriteWav("a.wav", 48000);
			Run("-in", "a.wav", "-out", "b");
			(int code, string output, string error) = Run("-makeWav", "-in", "b.btsnd", "-out", "c");
			Assert.Equal(0, code);
			Assert.Contains("Saved to c.wav", output);
			byte[] wav = Read("a.wav");
			byte[] made = Read("c.wav");
			Assert.Equal(wav, made);
		}

		[Theory]
		[InlineData("you must use -in and provide a file to convert!", "-out", "o")]
		[InlineData("You cant provide 2 loop arguments!", "-in", "a.wav", "-out", "o", "-noLoop", "-loopPoint", "3")]
		[InlineData("you cant use -loopPoint or -noLoop with -makeWav!", "-makeWav", "-in", "a.wav", "-out", "o", "-noLoop")]
		[InlineData("you cant use -loopPoint or -noLoop with -makeWav!", "-makeWav", "-in", "a.wav", "-out", "o", "-loopPoint", "3")]
		[InlineData("You need to provide a 48000khz 16bit stereo .wav as input.", "-in", "cd.wav", "-out", "o")]
		[InlineData("In-file you provided doesnt exist!", "-in", "missing.wav", "-out", "o")]
		public void ChecksRefuseWithTheirMessage(string message, params string[] args)
		{
			// cd.wav differs from a.wav only in its 44100 rate; missing.wav is never written.
			WriteWav("a.wav", 48000);
			WriteWav("cd.wav", 44100);
			(int code, string output, string error) = Run(args);
			// A refusal still exits with 0; the message on stdout and the absence of any file
			// starting with o tell it apart from success.
			Assert.Equal(0, code);
			Assert.Contains(message, output);
			Assert.Empty(Directory.GetFiles(dir, "o*"));
		}

		[Fact]
		public void UncaughtExceptionIsReportedWithExitCodeOne()
		{
			WriteWav("a.wav", 48000);
			(int code, string output, string error) = Run("-in", "a.wav", "-loopPoint", "abc");
			Assert.Equal(1, code);
			// abc cannot be parsed as a loop point; the expected report names the thread main, the
			// name enterMainThread gives it.
			Assert.StartsWith("Exception in thread \"main\" ", error);
		}
	}
}
