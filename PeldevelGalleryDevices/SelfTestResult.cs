using System;

namespace Peldevel.Gallery.Devices
{
    /// <summary>
    /// The test results from the self test
    /// </summary>
    public class SelfTestResult
    {
        /// <summary>
        /// If the test passed all tests
        /// </summary>
        public readonly bool passed;
        /// <summary>
        /// If the switches passed the test
        /// </summary>
        public readonly bool switchesPassed;
        /// <summary>
        /// If the audio tests passed
        /// </summary>
        public readonly bool audioPassed;
        /// <summary>
        /// Checks for the 30hz out of range Note ...this is always passed now
        /// </summary>
        public readonly bool tone30Hz;
        /// <summary>
        /// Checks for the 1khz out of range Note ...this is always passed now
        /// </summary>
        public readonly bool tone1kHz;
        /// <summary>
        /// Checks for the 10khz out of range Note ...this is always passed now
        /// </summary>
        public readonly bool tone10kHz;
        /// <summary>
        /// Checks for the SPI Note ...this is always passed now
        /// </summary>
        public readonly bool spi;
        /// <summary>
        /// Checks for the ADC Note ...this is always passed now
        /// </summary>
        public readonly bool adc;
        /// <summary>
        /// Checks for the Timer 0 Note ...this is always passed now
        /// </summary>
        public readonly bool tmr0;
        /// <summary>
        /// Checks for Timer 1 Note ...this is always passed now
        /// </summary>
        public readonly bool tmr1;
        /// <summary>
        /// Checks for Timer 2 Note ...this is always passed now
        /// </summary>
        public readonly bool tmr2;
        /// <summary>
        /// Checks for the GPIO Note ...this is always passed now
        /// </summary>
        public readonly bool gpio;

        /// <summary>
        /// A buffer dump if something was wrong on a failed test
        /// </summary>
        public readonly byte[] bufferDump;


        /// <summary>
        /// Constructs the self test result with a 16 bit value
        /// </summary>
        /// <param name="testResult"></param>
        public SelfTestResult(UInt16 testResult)
        {
            // Only the overall pass flag is derived from the 16-bit value; zero means passed,
            // while switchesPassed and audioPassed stay false.
            tone30Hz = true;
            tone1kHz = true;
            tone10kHz = true;
            spi = true;
            adc = true;
            tmr0 = true;
            tmr1 = true;
            tmr2 = true;
            gpio = true;
            passed = (testResult == 0);
        }

        /// <summary>
        /// Constructs the self test result with a buffer
        /// </summary>
        /// <param name="buffer"></param>
        public SelfTestResult(byte[] buffer)
        {
            //Note ...these are always true now
            tone30Hz = true;
            tone1kHz = true;
            tone10kHz = true;
            spi = true;
            adc = true;
            tmr0 = true;
            tmr1 = true;
            tmr2 = true;
            gpio = true;
            bufferDump = buffer;
            // Fewer than 7 bytes cannot hold the result word at offsets 3 to 6, so the test counts
            // as failed.
            if (buffer.Length < 7)
            {
                passed = false;
                switchesPassed = false;
                audioPassed = false;
            }
            else
            {
                // Bytes 3 to 6 are read big-endian; the upper 16 bits are switch failures and the
                // lower 16 bits are audio failures. For example, 00 01 00 00 fails the switches
                // but passes audio.
                int testResult = (buffer[3] << 24) + (buffer[4] << 16) + (buffer[5] << 8) + buffer[6];
                // The result of this call is discarded and has no effect.
                System.BitConverter.ToInt32(new Byte[] { buffer[3], buffer[4], buffer[5], buffer[6] }, 0);
                switchesPassed = ((testResult & 0xFFFF0000) == 0);
                audioPassed = ((testResult & 0x0000FFFF) == 0);
                passed = switchesPassed && audioPassed;
            }
        }
    }
}
