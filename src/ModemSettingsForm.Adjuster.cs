/*
 * Polls the device's digital inputs and a fixed set of settings registers one at a time on a
 * background worker, over a Modbus-style exchange with unit 0xFC, and keeps each form field in
 * step with its register. A field whose text differs from its last-shown snapshot was edited by
 * the user, so its register is written; otherwise the register is read back and shown. Screen
 * changes from the worker go through Invoke or BeginInvoke: colours and text use the two helpers,
 * and combo boxes use delegates that are cached. The worker sets resetEvent on exit. The
 * firmware-check handler waits on that event while pumping messages, then restarts the connection
 * worker. The two phone-number handlers check their text, record the error controls, and store
 * valid numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace ZalviRa
{
    public sealed partial class ModemSettingsForm : Form
    {
        /// <summary>
        /// The loop runs until CancellationPending is seen. Each setting gets its own step, with a
        /// 500 ms pause and a cancellation check before it, so a full pass takes several seconds
        /// and cancelling can take up to one step to be noticed.
        /// </summary>
        private void adjusterWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // These UI delegates are built on first use and then reused on every pass. They
                // capture the locals below, not copies of them, so each one sees the value a
                // variable holds at the moment the UI thread runs it.
                MethodInvoker invcbInternalTemp = null;
                MethodInvoker invcbInternalTempText = null;
                MethodInvoker invcbReleOut1 = null;
                MethodInvoker invcbReleOut1Text = null;
                MethodInvoker invcbReleOut2 = null;
                MethodInvoker invcbReleOut2Text = null;
                MethodInvoker invtbDigitalOutputStates = null;

                string readText = "";
                string updbuf = "";
                List<string> inputStates= new List<string>();
                List<byte> ioBuf = new List<byte>();
                // Holds, per control name, the text this worker last showed or accepted. It starts
                // from the fields' current text, so the first pass reads every register rather
                // than writing.
                SortedDictionary<string, string> lastShown = new SortedDictionary<string, string>();
                int? valueToWrite = null;
                lastShown.Add(tbAnal1.Name, tbAnal1.Text);
                lastShown.Add(tbAnal2.Name, tbAnal2.Text);
                lastShown.Add(tbAnal3.Name, tbAnal3.Text);
                lastShown.Add(tbAnal4.Name, tbAnal4.Text);

                lastShown.Add(tbKKAnal1.Name, tbKKAnal1.Text);
                lastShown.Add(tbKKAnal2.Name, tbKKAnal2.Text);
                lastShown.Add(tbKKAnal3.Name, tbKKAnal3.Text);
                lastShown.Add(tbKKAnal4.Name, tbKKAnal4.Text);

                lastShown.Add(tbModemID.Name, tbModemID.Text);
                lastShown.Add(tbUbat.Name, tbUbat.Text);
                lastShown.Add(tbUext.Name, tbUext.Text);

                int raw;

                // Order within a pass: digital inputs, four tenths-scaled values at registers
                // 137–140, four thousandths-scaled values at 141–144, modem ID at 28, two
                // hundredths-scaled values at 31 and 32, the temperature combo at register 0, then
                // relay bits 0 and 1 of register 181.
                while (true)
                {
                    try
                    {
                        // A field is tinted ControlLight while its exchange is in progress and set
                        // back to Window afterwards, so the user can see which value is being
                        // handled.
                        invokeColor(tbDigitalOutputStates, SystemColors.ControlLight);


                        // Reads one register (function 3) at address 11. The code treats bytes 3
                        // and 4 of the reply as that register's high and low byte, as it does for
                        // every later read.
                        ioBuf = Modbus.GetFunction(252, 3, 0, 11, 0, 1);
                        // Example: reply bytes 0x03 and 0x0F give raw = 3 * 256 + 15 = 783, so
                        // bits 0–3 and 8–9 are set.
                        raw = ioBuf[3] * 256 + ioBuf[4];

                        inputStates.Add((raw & 0x1) > 0 ? "Вход №1(5В) замкнут" : "Вход №1(5В) разомкнут");
                        inputStates.Add((raw & 0x2) > 0 ? "Вход №2(5В) замкнут" : "Вход №2(5В) разомкнут");
                        // Bits 2–3 and bits 8–11 are decoded only when ModemData.VPoInt is at
                        // least 500. Bits 8–11 (0x100–0x800) come from the low nibble of the high
                        // reply byte.
                        if (ModemData.VPoInt >= 500)
                        {
                            inputStates.Add((raw & 0x4) > 0 ? "Вход №3(5В) замкнут" : "Вход №3(5В) разомкнут");
                            inputStates.Add((raw & 0x8) > 0 ? "Вход №4(5В) замкнут" : "Вход №4(5В) разомкнут");

                            inputStates.Add((raw & 0x100) > 0 ? "Вход №1(24В) замкнут" : "Вход №1(24В) разомкнут");
                            inputStates.Add((raw & 0x200) > 0 ? "Вход №2(24В) замкнут" : "Вход №2(24В) разомкнут");
                            inputStates.Add((raw & 0x400) > 0 ? "Вход №3(24В) замкнут" : "Вход №3(24В) разомкнут");
                            inputStates.Add((raw & 0x800) > 0 ? "Вход №4(24В) замкнут" : "Вход №4(24В) разомкнут");
                        }

                        // The combo box is used only to test which thread is running. On the
                        // worker it is true, so the refresh is queued without waiting.
                        if (cbInternalTemp.InvokeRequired)
                        {
                            if (invtbDigitalOutputStates == null)
                                invtbDigitalOutputStates = ()=>
                                    {
                                        tbDigitalOutputStates.Items.Clear();
                                        // The list box is filled from ModemData.DigIn, not from
                                        // inputStates, which is only appended to and keeps
                                        // growing across passes.
                                        tbDigitalOutputStates.Items.AddRange(ModemData.DigIn);
                                    }; 

                            BeginInvoke(invtbDigitalOutputStates);
                        }


                        invokeColor(tbDigitalOutputStates, SystemColors.Window);

                        // Cancellation is polled between steps rather than interrupting an
                        // exchange, so the step in progress always finishes first.
                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка Tbanal1

                        updbuf = tbAnal1.Text;
                        invokeColor(tbAnal1, SystemColors.ControlLight);
                        // Unequal text means the user typed something since the last pass, so the
                        // new value goes to the device. Equal text means the device's value is
                        // fetched and shown.
                        if (lastShown[tbAnal1.Name] != updbuf)
                        {
                            lastShown[tbAnal1.Name] = updbuf;
                            // Values are sent as tenths in one 16-bit register, e.g. "12.3"
                            // becomes 123 = 0x007B. float.Parse uses the current culture, and an
                            // unparsable entry throws, which skips the rest of this pass; the
                            // snapshot already holds it, so the next pass re-reads the register.
                            raw = Convert.ToInt32(float.Parse(updbuf) * 10);
                            // Function 6 writes a single register and sends only the low 16 bits
                            // of raw. Example: "12.3" gives 123, sent as bytes 0x00 and 0x7B. The
                            // field keeps the user's text, so "12.30" becomes "12.3" only when the
                            // next pass reads the register back.
                            Modbus.GetFunction(0xfc, 6, 0, 137, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));
                            invokeText(tbAnal1, updbuf );
                        }
                        else
                        {
                            // The snapshot is updated before the text is posted. On the next pass
                            // the field matches it, unless the user edits the field again in the
                            // meantime.
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 137, 0, 1);
                            // The register is read as unsigned 0–65535 and divided by 10. Example:
                            // bytes 0x04 and 0xD2 give 1234, shown as "123.4" (the separator
                            // depends on the culture).
                            readText = ((ioBuf[3] * 256 + ioBuf[4]) / 10f).ToString();
                            lastShown[tbAnal1.Name] = readText;
                            invokeText(tbAnal1, readText);
                        }

                        invokeColor(tbAnal1, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка Tbanal2
                        updbuf = tbAnal2.Text;
                        invokeColor(tbAnal2, SystemColors.ControlLight);
                        if (lastShown[tbAnal2.Name] != updbuf)
                        {
                            lastShown[tbAnal2.Name] = updbuf;
                            raw = Convert.ToInt32(float.Parse(updbuf) * 10);
                            Modbus.GetFunction(0xfc, 6, 0, 138, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));
                            invokeText(tbAnal2, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 138, 0, 1);
                            readText = ((ioBuf[3] * 256 + ioBuf[4]) / 10f).ToString();
                            lastShown[tbAnal2.Name] = readText;
                            invokeText(tbAnal2, readText);
                        }

                        invokeColor(tbAnal2, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка Tbanal3
                        updbuf = tbAnal3.Text;
                        invokeColor(tbAnal3, SystemColors.ControlLight);
                        if (lastShown[tbAnal3.Name] != updbuf)
                        {
                            lastShown[tbAnal3.Name] = updbuf;
                            raw = Convert.ToInt32(float.Parse(updbuf) * 10);
                            Modbus.GetFunction(0xfc, 6, 0, 139, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));
                            invokeText(tbAnal3, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 139, 0, 1);
                            readText = ((ioBuf[3] * 256 + ioBuf[4]) / 10f).ToString();
                            lastShown[tbAnal3.Name] = readText;
                            invokeText(tbAnal3, readText);
                        }

                        invokeColor(tbAnal3, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка Tbanal4
                        updbuf = tbAnal4.Text;
                        invokeColor(tbAnal4, SystemColors.ControlLight);
                        if (lastShown[tbAnal4.Name] != updbuf)
                        {
                            lastShown[tbAnal4.Name] = updbuf;
                            raw = Convert.ToInt32(float.Parse(updbuf) * 10);
                            Modbus.GetFunction(0xfc, 6, 0, 140, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));
                            invokeText(tbAnal4, updbuf );
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 140, 0, 1);
                            readText = ((ioBuf[3] * 256 + ioBuf[4]) / 10f).ToString();
                            lastShown[tbAnal4.Name] = readText;
                            invokeText(tbAnal4, readText);
                        }

                        invokeColor(tbAnal4, SystemColors.Window);
                        #endregion

                        #region Обработка TbKKanal1
                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        
                        updbuf = tbKKAnal1.Text;
                        invokeColor(tbKKAnal1, SystemColors.ControlLight);
                        if (lastShown[tbKKAnal1.Name] != updbuf)
                        {
                            lastShown[tbKKAnal1.Name] = updbuf;
                            // These four channels use thousandths. Example: "1.234" * 1000 gives
                            // 1234 = 0x04D2, sent as bytes 0x04 and 0xD2. Convert.ToInt32 rounds
                            // to the nearest integer instead of truncating.
                            raw = Convert.ToInt32(float.Parse(updbuf) * 1000);
                            Modbus.GetFunction(0xfc, 6, 0, 141, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));
                            invokeText(tbKKAnal1, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 141, 0, 1);
                            // Reading back reverses the scale: a register value of 1234 is shown
                            // as 1.234.
                            readText = ((ioBuf[3] * 256 + ioBuf[4]) / 1000f).ToString();
                            lastShown[tbKKAnal1.Name] = readText;
                            invokeText(tbKKAnal1, readText);
                        }

                        invokeColor(tbKKAnal1, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка TbKKanal2
                        updbuf = tbKKAnal2.Text;
                        invokeColor(tbKKAnal2, SystemColors.ControlLight);
                        if (lastShown[tbKKAnal2.Name] != updbuf)
                        {
                            lastShown[tbKKAnal2.Name] = updbuf;
                            raw = Convert.ToInt32(float.Parse(updbuf) * 1000);
                            Modbus.GetFunction(0xfc, 6, 0, 142, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));
                            invokeText(tbKKAnal2, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 142, 0, 1);
                            readText = ((ioBuf[3] * 256 + ioBuf[4]) / 1000f).ToString();
                            lastShown[tbKKAnal2.Name] = readText;
                            invokeText(tbKKAnal2, readText);
                        }

                        invokeColor(tbKKAnal2, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка TbKKanal3
                        updbuf = tbKKAnal3.Text;
                        invokeColor(tbKKAnal3, SystemColors.ControlLight);
                        if (lastShown[tbKKAnal3.Name] != updbuf)
                        {
                            lastShown[tbKKAnal3.Name] = updbuf;
                            raw = Convert.ToInt32(float.Parse(updbuf) * 1000);
                            Modbus.GetFunction(0xfc, 6, 0, 143, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));
                            invokeText(tbKKAnal3, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 143, 0, 1);
                            readText = ((ioBuf[3] * 256 + ioBuf[4]) / 1000f).ToString();
                            lastShown[tbKKAnal3.Name] = readText;
                            invokeText(tbKKAnal3, readText);
                        }

                        invokeColor(tbKKAnal3, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка TbKKanal4
                        updbuf = tbKKAnal4.Text;
                        invokeColor(tbKKAnal4, SystemColors.ControlLight);
                        if (lastShown[tbKKAnal4.Name] != updbuf)
                        {
                            lastShown[tbKKAnal4.Name] = updbuf;
                            raw = Convert.ToInt32(float.Parse(updbuf) * 1000);
                            Modbus.GetFunction(0xfc, 6, 0, 144, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));
                            invokeText(tbKKAnal4, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 144, 0, 1);
                            readText = ((ioBuf[3] * 256 + ioBuf[4]) / 1000f).ToString();
                            lastShown[tbKKAnal4.Name] = readText;
                            invokeText(tbKKAnal4, readText);
                        }

                        invokeColor(tbKKAnal4, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка TbModemID
                        updbuf = tbModemID.Text;
                        invokeColor(tbModemID, SystemColors.ControlLight);
                        if (lastShown[tbModemID.Name] != updbuf)
                        {
                            lastShown[tbModemID.Name] = updbuf;
                            // The modem ID is written unscaled. Convert.ToInt32 accepts only whole
                            // numbers, so text such as "1.5" throws and ends the pass the same way
                            // a bad decimal value does.
                            raw = Convert.ToInt32(updbuf);
                            Modbus.GetFunction(0xfc, 6, 0, 28, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));

                            invokeText(tbModemID, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 28, 0, 1);
                            // Shown as the raw unsigned register value with no scaling. Bytes 0x01
                            // and 0x00 give 256.
                            raw = ioBuf[3] * 256 + ioBuf[4];
                            
                            lastShown[tbModemID.Name] = raw.ToString();
                            invokeText(tbModemID, raw.ToString());
                        }

                        invokeColor(tbModemID, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка TbUbat
                        updbuf = tbUbat.Text;
                        invokeColor(tbUbat, SystemColors.ControlLight);
                        if (lastShown[tbUbat.Name] != updbuf)
                        {
                            lastShown[tbUbat.Name] = updbuf;
                            // These two fields use hundredths. Example: "12.5" * 100 gives 1250 =
                            // 0x04E2.
                            raw = Convert.ToInt32(float.Parse(updbuf) * 100);
                            Modbus.GetFunction(0xfc, 6, 0, 31, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));

                            invokeText(tbUbat, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 31, 0, 1);
                            readText = ((ioBuf[3] * 256 + ioBuf[4])/100f).ToString();
                            
                            lastShown[tbUbat.Name] = readText;
                            invokeText(tbUbat, readText);
                        }

                        invokeColor(tbUbat, SystemColors.Window);
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                        #region Обработка TbUext
                        updbuf = tbUext.Text;
                        invokeColor(tbUext, SystemColors.ControlLight);
                        if (lastShown[tbUext.Name] != updbuf)
                        {
                            lastShown[tbUext.Name] = updbuf;
                            raw = Convert.ToInt32(float.Parse(updbuf) * 100);
                            Modbus.GetFunction(0xfc, 6, 0, 32, (byte)(raw >> 8 & 0xFF), (byte)(raw & 0xFF));

                            invokeText(tbUext, updbuf);
                        }
                        else
                        {
                            ioBuf = Modbus.GetFunction(0xfc, 3, 0, 32, 0, 1);
                            // string.Format("{0}", x) gives the same text as x.ToString(), so this
                            // field is formatted like the others.
                            readText = string.Format("{0}", (ioBuf[3]*256 + ioBuf[4])/100f);
                            
                            lastShown[tbUext.Name] = readText;
                            invokeText(tbUext, readText);
                        }

                        invokeColor(tbUext, SystemColors.Window);
                        #endregion

                        #region Обработка cbInternalTemp
                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);

                        // Cleared before each combo check, so a value left over from an earlier
                        // step is never written here.
                        valueToWrite = null;
                        if (cbInternalTemp.InvokeRequired)
                        {
                            if (invcbInternalTemp == null)
                                invcbInternalTemp = () =>
                                {
                                    // Index 0 holds the live reading, and choosing index n ≥ 1
                                    // asks for the value n − 1 to be written. Example: index 3
                                    // writes 2. Index 0 leaves valueToWrite null, so nothing is
                                    // written.
                                    if (cbInternalTemp.SelectedIndex > 0)
                                    {
                                        valueToWrite = cbInternalTemp.SelectedIndex - 1;
                                    }

                                };

                            // The selection is read on the UI thread, and the worker waits for it,
                            // so valueToWrite is set before it is checked.
                            Invoke(invcbInternalTemp);

                        }


                        Thread.Sleep(500);
                        if (valueToWrite != null)
                        {
                            // The chosen value is written to register 0. The code then reads
                            // register 0 back, so the combo always shows what the device reports
                            // after any write.
                            Modbus.GetFunction(0xfc, 6, 0, 0, (byte)((0xff00 & valueToWrite.Value) >> 8), (byte)(0xff & valueToWrite.Value));
                        }


                        ioBuf = Modbus.GetFunction(0xfc, 3, 0, 0, 0, 1);
                        raw = ioBuf[3] * 256 + ioBuf[4];
                        // The cast to short makes the reading signed. Example: 0xFFF6 = 65526
                        // becomes −10, shown as "-10 °C".
                        updbuf = (short)raw + " °C";

                        if (cbInternalTemp.InvokeRequired)
                        {
                            if (invcbInternalTempText == null)
                                invcbInternalTempText = () =>
                                {
                                    // Item 0 is replaced with the reading and selected again. This
                                    // clears any user choice, so the same value is not written
                                    // again on the next pass.
                                    cbInternalTemp.Items[0] = updbuf;
                                    cbInternalTemp.SelectedIndex = 0;
                                };


                            BeginInvoke(invcbInternalTempText);
                        }
                        #endregion

                        if (adjusterWorker.CancellationPending) break;
                        valueToWrite = null;
                        // The current relay register is read first, so the change below can set or
                        // clear one bit and keep the other bits as they are.
                        ioBuf = Modbus.GetFunction(0xfc, 3, 0, 181, 0, 1);
                        if (cbReleOut1.InvokeRequired)
                        {
                            if (invcbReleOut1 == null)
                                invcbReleOut1 = () =>
                                {
                                    if (cbReleOut1.SelectedIndex > 0)
                                    {
                                        // Index 2 or higher sets bit 0, and index 1 clears it.
                                        // Example: the register holds 0x0002; index 2 gives
                                        // 0x0003, and index 1 gives 0x0002.
                                        valueToWrite = cbReleOut1.SelectedIndex-1 > 0 ? (ioBuf[3] * 256 + ioBuf[4]) | 0x01 : (ioBuf[3] * 256 + ioBuf[4]) & ~0x01;
                                    }
                                };

                            Invoke(invcbReleOut1);
                        }


                        Thread.Sleep(500);

                        // The label comes from the value just written when there was a write, and
                        // otherwise from bit 0 of the value just read.
                        if (valueToWrite != null)
                        {
                            Modbus.GetFunction(0xfc, 6, 0, 181, (byte)((0xff00 & valueToWrite.Value) >> 8), (byte)(0xff & valueToWrite.Value));
                            updbuf = (valueToWrite.Value & 1) == 0 ? "выключен" : "включен";
                        }
                        else
                            updbuf = ((ioBuf[3] * 256) + ioBuf[4] >> 0 & 1) == 0 ? "выключен" : "включен";

                        if (cbReleOut1.InvokeRequired)
                        {
                            if (invcbReleOut1Text == null)
                                invcbReleOut1Text = () =>
                                {
                                    cbReleOut1.Items[0] = updbuf;
                                    cbReleOut1.SelectedIndex = 0;
                                };


                            BeginInvoke(invcbReleOut1Text);
                        }

                        if (adjusterWorker.CancellationPending) break;
                        valueToWrite = null;
                        // Register 181 is read again, so relay 2's read-modify-write starts from
                        // the value left after any relay 1 write.
                        ioBuf = Modbus.GetFunction(0xfc, 3, 0, 181, 0, 1);
                        if (cbReleOut2.InvokeRequired)
                        {
                            if (invcbReleOut2 == null)
                                invcbReleOut2 = () =>
                                {
                                    if (cbReleOut2.SelectedIndex > 0)
                                    {
                                        // Same index rule applied to bit 1 (mask 0x02). Example:
                                        // 0x0001 with index 2 gives 0x0003.
                                        valueToWrite = cbReleOut2.SelectedIndex-1 > 0 ? (ioBuf[3] * 256 + ioBuf[4]) | 0x02 : (ioBuf[3] * 256 + ioBuf[4]) & ~0x02;
                                    }
                                };

                            Invoke(invcbReleOut2);
                        }


                        Thread.Sleep(500);

                        // The label comes from bit 1 of the written value, or from bit 1 of the
                        // value read when nothing was written.
                        if (valueToWrite != null)
                        {
                            Modbus.GetFunction(0xfc, 6, 0, 181, (byte)((0xff00 & valueToWrite.Value) >> 8), (byte)(0xff & valueToWrite.Value));
                            updbuf = (valueToWrite.Value & 2) == 0 ? "выключен" : "включен";
                        }
                        else
                            updbuf = ((ioBuf[3] * 256) + ioBuf[4] >> 1 & 1) == 0 ? "выключен" : "включен";

                        if (cbReleOut2.InvokeRequired)
                        {
                            if (invcbReleOut2Text == null)
                                invcbReleOut2Text = () =>
                                {
                                    cbReleOut2.Items[0] = updbuf;
                                    cbReleOut2.SelectedIndex = 0;
                                };


                            BeginInvoke(invcbReleOut2Text);
                        }
                        
                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                    }
                    catch
                    {
                        // A failed pass pauses like any other step and ends when cancelled.
                        if (adjusterWorker.CancellationPending) break;
                        Thread.Sleep(500);
                    }                    
                }
            }
            catch
            {
            }
            finally
            {
                // resetEvent is set on every exit path, whether the loop ends by cancellation or
                // by an exception caught here, so code waiting on it is released.
                resetEvent.Set();
            }
        }

        /// <summary>
        /// Queues the colour change without waiting. When called on the UI thread, InvokeRequired
        /// is false and the colour does not change.
        /// </summary>
        private void invokeColor(Control control, Color col)
        {
            if (control.InvokeRequired)
            {
                MethodInvoker inv = () =>
                {
                    control.BackColor = col;
                };

                BeginInvoke(inv);
            }
        }

        /// <summary>
        /// Works like invokeColor, but for Text: it acts only from a non-UI thread and does not
        /// wait for the change to be made.
        /// </summary>
        private void invokeText(Control control, string text)
        {
            if (control.InvokeRequired)
            {
                MethodInvoker inv = () =>
                {
                    control.Text = text;
                };

                BeginInvoke(inv);
            }
        }

        /// <summary>
        /// Stops the connection worker before the firmware check, runs the check modally, and then
        /// restarts the worker if the connection state allows it.
        /// </summary>
        private void btCheckFirmware_Click(object sender, EventArgs e)
        {
            if (stayConnectionWorker.IsBusy)
            {
                stayConnectionWorker.CancelAsync();
                // Waits in 50 ms slices while pumping messages. A UI thread blocked in WaitOne
                // would not process posted messages, including delegates queued with Invoke or
                // BeginInvoke.
                while (!resetEvent.WaitOne(50))
                {
                    Application.DoEvents();
                }
            }
            // The current port, phone fields and baud rate are passed as text. ShowDialog blocks
            // until the status form closes.
            var frm = new ModemStatusForm(cbPortsServer.Text, modemPhoneServer.Text, ownPhone.Text, cbBaudrate.Text, true, ModemActions.CheckFirmware);
            frm.ShowDialog(this);

            // After a successful check the disconnect handler runs with null arguments, as if the
            // button had been pressed.
            if (frm.Successfully)
            {
                btDisconnectServer_Click(null, null);
            }
            // The worker is restarted only when this side is a server, still connected, and the
            // worker is not already running. RunWorkerAsync on a busy worker throws.
            if (_isServer && _isConnectedToServer && !stayConnectionWorker.IsBusy)
            {
                // A new unsignalled event is created before the restart, so the restarted worker
                // does not see an abort signalled earlier.
                Program.AbortingOperation = new ManualResetEvent(false);
                stayConnectionWorker.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Checks SIM 1's number on each edit. An empty field is allowed and stored as empty. Text
        /// that fails the check keeps its error mark and is not stored.
        /// </summary>
        private void tbOwnPhone1_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var txt = tb.Text;
                if (txt.Length > 0)
                {
                    // Allows an optional leading '+' followed by digits only. Example: "+123"
                    // passes, but "12-34", "+" and " 123" fail.
                    Regex reg = new Regex(@"^\+?[0-9]+$");
                    if (txt.Length > 20 || !reg.IsMatch(txt))
                    {
                        errorProvider.SetError(tb, "Длина номера не может быть больше 20 символов или номер введен с ошибками");
                        // The control is added only once, however many invalid edits follow.
                        // Remove on the valid path clears it whatever the count.
                        if (!_errorControls.Contains(tb))
                            _errorControls.Add(tb);
                        EnableButtons();
                        return;
                    }
                }
                // Valid or empty: the error text is cleared, the control leaves the error list,
                // and the number is stored. Only this path runs CheckForEnableApplyButton, while
                // EnableButtons runs on both paths.
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetSIM1Number(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Same check and error handling as the SIM 1 handler, but a valid number is stored through
        /// SetSIM2Number.
        /// </summary>
        private void tbOwnPhone2_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var txt = tb.Text;
                if (txt.Length > 0)
                {
                    Regex reg = new Regex(@"^\+?[0-9]+$");
                    if (txt.Length > 20 || !reg.IsMatch(txt))
                    {
                        errorProvider.SetError(tb, "Длина номера не может быть больше 20 символов или номер введен с ошибками");
                        if (!_errorControls.Contains(tb))
                            _errorControls.Add(tb);
                        EnableButtons();
                        return;
                    }
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetSIM2Number(tb.Text);
                CheckForEnableApplyButton();

                EnableButtons();
            }        
        }

        /// <summary>
        /// Disposes the designer's component container only when disposing is true, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
