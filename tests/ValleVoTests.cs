/*
 * Checks parts of ValleVo that need no printer: the CRC-16 and CRC-32 routines, model detection
 * from a version reply, how communication method names compare, the virtual-port check, and that
 * each Strs choice table matches its Values table in length.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using ValleVo;
using ValleVo.DO_RS232;
using Xunit;

namespace BellaNia.Tests
{
    public class ValleVoTests
    {
        [Fact]
        public void Crc16AndCrc32GiveTheirCheckValues()
        {
            byte[] check = Encoding.ASCII.GetBytes("123456789");
            // 0xBB3D is the check value of this CRC-16 for the nine ASCII digits 123456789, with
            // the register started at 0.
            Assert.Equal(0xBB3D, DO_CRC16.CRC16Block(0, check, check.Length));

            // The loaders seed the register, make a call without data, then checksum the payload.
            uint crc = uint.MaxValue;
            DO_CRC32.crc_Calc(null, 0, ref crc);
            Assert.Equal(0xCBF43926u, DO_CRC32.crc_Calc(check, check.Length, ref crc));
        }

        [Theory]
        [InlineData("VER: E3P06, 10.01", DO_Global.DO_PRINTER_MODEL.E_ClassMIIIPro)]
        [InlineData("VER: RL312.34", DO_Global.DO_PRINTER_MODEL.RL3)]
        [InlineData("VER: DM204, 7.10", DO_Global.DO_PRINTER_MODEL.ClassMkII)]
        [InlineData("VER: QQQ04, 1.00", DO_Global.DO_PRINTER_MODEL.Unrecognized)]
        [InlineData("garbage", DO_Global.DO_PRINTER_MODEL.Unrecognized)]
        [InlineData(null, DO_Global.DO_PRINTER_MODEL.Unrecognized)]
        public void VersionReplyMapsToModel(string version, DO_Global.DO_PRINTER_MODEL model)
        {
            // Null, text without the VER: form, and a VER reply with an unknown model code all map
            // to Unrecognized.
            Assert.Equal(model, DO_Global.GetPrinterModelByVersionInfor(version));
        }

        [Fact]
        public void NamesOfOneCommunicationMethodCompareEqual()
        {
            // Enum members that share an underlying value print the same name, so comparing method
            // names as strings treats each pair as one method.
            Assert.Equal(DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString(), DO_Global.DO_COMMUNCATION_METHOD.TCP_IP_SOCKET.ToString());
            Assert.Equal(DO_Global.DO_COMMUNCATION_METHOD.RS232.ToString(), DO_Global.DO_COMMUNCATION_METHOD.Comm_COM1.ToString());
            Assert.Equal(DO_Global.DO_COMMUNCATION_METHOD.USB.ToString(), DO_Global.DO_COMMUNCATION_METHOD.Virtual_Serial_Port.ToString());
            Assert.NotEqual(DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString(), DO_Global.DO_COMMUNCATION_METHOD.RS232.ToString());
        }

        [Fact]
        public void WithoutAUsbVirtualPortASerialPortIsNotVirtualAndNoErrorIsShown()
        {
            bool isVirtual = true;
            var shown = new List<string>();
            // WhileModal records and closes any box that opens during the check. The SerialPort is
            // only constructed here, not opened.
            Jobs.WhileModal(() => isVirtual = new DO_RS232Comm(new SerialPort("COM1")).IsConnectionTypeVirtual(), box => { shown.Add(box.Text); box.Close(); });
            Assert.False(isVirtual);
            Assert.Empty(shown);
        }

        [Fact]
        public void EveryChoiceTableHasAsManyValuesAsTexts()
        {
            FieldInfo[] fields = typeof(DO_DLP_CommandTypes).GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (FieldInfo strs in fields.Where(f => f.Name.EndsWith("Strs")))
            {
                // For example, GroupCipherStrs is paired with GroupCipherValues. A Strs field with
                // no Values partner is skipped, and the field name is the failure message.
                string valuesName = strs.Name.Substring(0, strs.Name.Length - 4) + "Values";
                FieldInfo values = fields.FirstOrDefault(f => f.Name == valuesName);
                if (values == null)
                    continue;
                Assert.True(((string[])strs.GetValue(null)).Length == ((string[])values.GetValue(null)).Length, strs.Name);
            }
        }
    }
}
