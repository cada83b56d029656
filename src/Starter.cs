using System;
using java.nio;
using java.nio.@file;
using java.io;
using java.util;
using java.lang;

namespace quaderia.wupsound
{
	public class Starter
	{
		public static void main(string[] args)
		{
			java.lang.System.@out.println("WAV to btsnd 0.1 alpha");

			/* set up our consts */
			byte[] WAVHEADER_SECTION1 = new byte[]
			{
				82, 73, 70, 70
			};
			byte[] WAVHEADER_SECTION2 = new byte[]
			{
				87, 65, 86, 69, 102, 109, 116, 32, 16, 0, 
				0, 0, 1, 0, 2, 0, 128, 187, 0, 0, 
				0, 238, 2, 0, 4, 0, 16, 0, 100, 97, 
				116, 97
			};

			if (args.Length == 0)
			{
				java.lang.System.@out.println("Usage:");
				java.lang.System.@out.println("java -jar wav2btsnd.jar -in <infile> <optional args>");
				java.lang.System.@out.println("Optional Args:");
				java.lang.System.@out.println("-out <outfile> specifies a location to create the converted file, defualt is a bootSound.btsnd created in the same directory as this jar file.");
				java.lang.System.@out.println("-makeWav converts a btsnd to a wav, instead of a wav to a btsnd.");
				java.lang.System.@out.println("the following commands are only for making btsnds");
				java.lang.System.@out.println("-loopPoint <sampleforlooping> specifies a specific sample to loop from there to the end, once playthrough of the btsnd has finished once. (cant be used with -noLoop.)");
				java.lang.System.@out.println("-noLoop makes it where the btsnd doesnt loop its sound. (cant be used with -loopPoint.)");
				java.lang.System.@out.println("-gamepadOnly makes sound only hearable on gamepad. (cant be used with -tvOnly.)");
				java.lang.System.@out.println("-tvOnly makes sound only hearable on tv. (cant be used with -gamepadOnly.)");
				java.lang.System.exit(0);
			}

			/* vars with default values */
			string inFile = null;
			string outFile = "bootSound";
			int makeBtsnd = 1;
			int playbackTarget = 2;
			int customLoopingSample = 0; // if this is non-zero we should be looping from here until the end, only after the entire btsnd plays through once.
			bool noLooping = false;

			// -in, -out and -loopPoint consume the next argument, so each must be followed by its
			// value; unrecognised arguments are ignored and later flags override earlier ones.
			for (int z = 0; z < args.Length; z++)
			{
				string s = args[z];

				if (s.Equals("-in"))
				{
					z++;
					//that means in next arg wed have the in path.
					inFile = args[z];
				}
				else
				{
					if (s.Equals("-out"))
					{
						z++;
						//that means in next arg wed have the out path.
						outFile = args[z];
					}
					else
					{
						if (s.Equals("-makeWav"))
						{
							makeBtsnd = 0;
						}
						else
						{
							if (s.Equals("-loopPoint"))
							{
								z++;
								customLoopingSample = Integer.parseInt(args[z]);
							}
							else
							{
								if (s.Equals("-noLoop"))
								{
									noLooping = true;
								}
								else
								{
									if (s.Equals("-gamepadOnly"))
									{
										playbackTarget = 1;
									}
									else
									{
										if (s.Equals("-tvOnly"))
										{
											playbackTarget = 0;
										}
									}
								}
							}
						}
					}
				}
			}

			/* lets verify our args are sane */

			if (inFile == null)
			{
				exitWithError("noinfile");
			}
			// A loop point of zero means none was given, so only positive values conflict with
			// -noLoop.
			if (noLooping && customLoopingSample > 0)
			{
				exitWithError("multipleloopargs");
			}

			if (noLooping || customLoopingSample > 0)
			{
				if (makeBtsnd == 0)
				{
					exitWithError("invalidargsformakewav");
				}
			}

			if (makeBtsnd != 0)
			{
				if (!outFile.EndsWith(".btsnd", StringComparison.Ordinal))
				{
					outFile = outFile + ".btsnd";
				}

				Path inFilePath = Paths.get(inFile);
				try
				{
					/* Load our in file, and verify its what we NEED to be as input. */
					byte[] inFileData = Files.readAllBytes(inFilePath);
					ByteBuffer inFileBuffer = ByteBuffer.allocate(inFileData.Length);
					inFileBuffer.put(inFileData);

					byte[] inWavHeaderSection1 = new byte[WAVHEADER_SECTION1.Length];
					// The put above leaves the position at the end, so rewind before reading the
					// header.
					inFileBuffer.position(0);
					inFileBuffer.get(inWavHeaderSection1);

					byte[] inWavHeaderSection2 = new byte[WAVHEADER_SECTION2.Length];
					// Bytes 4 to 7 hold a per-file length and are skipped; the second section must
					// match byte for byte from offset 8, and samples start at 44.
					inFileBuffer.position(8);
					inFileBuffer.get(inWavHeaderSection2);

					if (!Arrays.equals(inWavHeaderSection1, WAVHEADER_SECTION1) || !Arrays.equals(inWavHeaderSection2, WAVHEADER_SECTION2))
					{
						/* lets verify it is 48000 hz, with 16 bit stereo also. */
						exitWithError("badinfile");
					}

					/* Cool, input file header looks fine. lets go. */

					/* Lets convert stuffs, jeez. */
					ByteBuffer outBuffer = ByteBuffer.allocate(inFileData.Length - 44 + 8);

					//all of this meta data doesnt exist in the wav, as obviously wav isnt made for the wii u bootsound.

					/* header section 1 */
					outBuffer.put(ByteBuffer.allocate(4).order(ByteOrder.BIG_ENDIAN).putInt(playbackTarget).array());

					// For a 1044-byte wav there are 1000 data bytes, so 250 four-byte samples and
					// a loop point of 251.
					if (noLooping)
					{
						//they want to not loop, set our loop start to the node right after the last real node.
						//that means sampleForLooping should = (inFileData.Length - 44), / by 4. to get the sample count (since each sample is 4 bytes).
						//finally add one to that.
						customLoopingSample = ((inFileData.Length - 44) / 4) + 1;
					}

					// The output buffer holds the two header ints plus the samples, so a 1044-byte
					// wav becomes 1008 bytes.
					outBuffer.put(ByteBuffer.allocate(4).order(ByteOrder.BIG_ENDIAN).putInt(customLoopingSample).array());

					/* btsnd data */
					for (int i = 44; i < inFileData.Length; i += 2)
					{
						// Reads each 16-bit sample little-endian and writes it with the output
						// buffer's default big-endian order, so each byte pair is reversed.
						outBuffer.putShort(inFileBuffer.order(ByteOrder.LITTLE_ENDIAN).getShort(i));
					}

					/* write... */
					FileOutputStream ostream = new FileOutputStream(outFile);
					ostream.write(outBuffer.array());

					if (noLooping)
					{
						//we want to write an extra 0 to the very end.
						byte[] finishBytes = new byte[4];
						// These four zero bytes go after the sized buffer, so the file ends up 4
						// bytes longer than it.
						ostream.write(finishBytes);
					}

					ostream.close();
				}
				catch (IOException ex)
				{
					ex.printStackTrace();
					exitWithError("nonexistinfile");
				}
				java.lang.System.@out.println("Saved to " + outFile);
			}
			else
			{
				if (!outFile.EndsWith(".wav", StringComparison.Ordinal))
				{
					outFile = outFile + ".wav";
				}

				Path inFilePath = Paths.get(inFile);
				try
				{
					/* Load our in file, and verify its what we NEED to be as input. */
					byte[] inFileData = Files.readAllBytes(inFilePath);
					ByteBuffer inFileBuffer = ByteBuffer.allocate(inFileData.Length);
					inFileBuffer.put(inFileData);

					// Drops the two header ints and adds a 44-byte wav header, so 1008 bytes
					// become 1044.
					ByteBuffer outBuffer = ByteBuffer.allocate(inFileData.Length - 8 + 44);

					outBuffer.put(WAVHEADER_SECTION1);
					// Header size field is data length plus 36; for 1000 data bytes it is 1036.
					outBuffer.put(ByteBuffer.allocate(4).order(ByteOrder.LITTLE_ENDIAN).putInt(inFileData.Length - 8 + 36).array());
					outBuffer.put(WAVHEADER_SECTION2);
					outBuffer.put(ByteBuffer.allocate(4).order(ByteOrder.LITTLE_ENDIAN).putInt(inFileData.Length - 8).array());

					// Starts at 8 to skip the two header ints.
					for (int i = 8; i < inFileData.Length; i += 2)
					{
						// Reading big-endian then swapping yields little-endian output, as the wav
						// side expects.
						outBuffer.putShort(swap(inFileBuffer.order(ByteOrder.BIG_ENDIAN).getShort(i)));
					}

					/* write... */
					FileOutputStream ostream = new FileOutputStream(outFile);
					ostream.write(outBuffer.array());
					ostream.close();
				}
				catch (IOException ex)
				{
					ex.printStackTrace();
					exitWithError("nonexistinfile");
				}
				java.lang.System.@out.println("Saved to " + outFile);
			}
		}

		/// <summary>
		/// Every known reason ends the process with code 0; any other reason returns without
		/// exiting.
		/// </summary>
		public static void exitWithError(string reason)
		{
			if (reason.Equals("noinfile"))
			{
				java.lang.System.@out.println("you must use -in and provide a file to convert!");
				java.lang.System.exit(0);
				return;
			}
			if (reason.Equals("badinfile"))
			{
				java.lang.System.@out.println("You need to provide a 48000khz 16bit stereo .wav as input.");
				java.lang.System.exit(0);
				return;
			}
			if (reason.Equals("multipleloopargs"))
			{
				java.lang.System.@out.println("You cant provide 2 loop arguments!");
				java.lang.System.exit(0);
				return;
			}
			if (reason.Equals("nonexistinfile"))
			{
				java.lang.System.@out.println("In-file you provided doesnt exist!");
				java.lang.System.exit(0);
				return;
			}
			if (reason.Equals("invalidargsformakewav"))
			{
				java.lang.System.@out.println("you cant use -loopPoint or -noLoop with -makeWav!");
				java.lang.System.exit(0);
			}
		}

		/// <summary>
		/// Swaps the two bytes, so 0x1234 becomes 0x3412.
		/// </summary>
		public static short swap(short value)
		{
			int lowByte = value & 255;
			int highByte = value >> 8 & 255;
			return (short)(lowByte << 8 | highByte);
		}
	}
}
