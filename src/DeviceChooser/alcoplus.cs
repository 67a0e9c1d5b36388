/*
 * Runs a serial device through a frame protocol in which each frame starts and ends with the byte
 * 0xA8 (168). connection_loop repeats a handshake frame until the exact six-byte reply arrives.
 * command_loop then polls with a command frame about every 550 ms until bo_stayAlive is cleared or
 * a six-byte reply differs. Both loops use comPort and the flags of the device base class.
 */
using System;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;

namespace DeviceChooser {
    class alcoplus : device {

        // connect to Alco
        byte[] byA_connect = { 168, 2, 1, 2, 3, 168 };
        /// <summary>
        /// connection_loop accepts the handshake only when all six bytes match, in order.
        /// </summary>
        byte[] byA_connect_reply = { 168, 0, 2, 0, 2, 168 };

        // getValues
        byte[] byA_command = { 0xa8, 1, 0x00, 0x01, 0xa8 };
        byte[] byA_command_reply = { 168, 0, 1, 0, 1, 168 };

        public alcoplus(int number) : base(number, 115200, 10) { } // 115200, 10

        /// <summary>
        /// Returns 0 once the handshake reply matches, and 1 when the port cannot be queried or
        /// when a failed pass ends with bo_stayConnected false.
        /// </summary>
        protected override int connection_loop() {
            byte[] responsemessage = new byte[0];
            int BytesToRead = 0;
            int i;
            do {
                try {
                    // BytesToRead is taken before this pass sends, so a reply is read on the next
                    // pass: the first pass sees 0 bytes and sends, and the second reads what that
                    // send produced.
                    BytesToRead = comPort.BytesToRead;
                }
                catch {
                    return 1;
                }
                i = 0;
                send_message(byA_connect);
                Thread.Sleep(100);

                if (BytesToRead > 0) {
                    responsemessage = read_message();
                    if (responsemessage.Length == byA_connect_reply.Length) {
                        for (int n = 0; n < byA_connect_reply.Length; n++) {
                            if (responsemessage[n] == byA_connect_reply[n]) i++;
                        }
                        if (i == 6) return 0;
                    }
                }

                Thread.Sleep(50);
            } while (bo_stayConnected);
            return 1;
        } // connect

        protected override void command_loop() {
            try {
                byte[] responsemessage = new byte[0];
                int i = 0;
                bo_Connected = true;
                while (true) {
                    i = 0;
                    // Old bytes are dropped so that the reply checked below belongs to this pass's
                    // command.
                    comPort.DiscardInBuffer();

                    if (!bo_stayAlive) break;
                    send_message(byA_command);
                    Thread.Sleep(50);

                    if (comPort.BytesToRead > 0) {
                        responsemessage = read_message();
                        // Replies of any other length are ignored, and polling goes on.
                        if (responsemessage.Length == byA_command_reply.Length) {
                            for (int n = 0; n < byA_command_reply.Length; n++) {
                                if (responsemessage[n] == byA_command_reply[n]) i++;
                            }
                            if (i != 6) return;
                        }

                    }

                    if (!bo_stayAlive) break;

                    Thread.Sleep(500);
                }
            }
            catch {
            }
        } // command_loop

        private byte[] read_message() {
            byte[] comein = new byte[1];
            comein[0] = get_byte();

            // A first byte other than 0xA8 gives an empty array, which the callers' length checks
            // reject.
            if (comein[0] == 0xa8) {
                int ii = 0;
                do {
                    ii++;
                    Array.Resize(ref comein, ii + 1);
                    comein[ii] = get_byte();
                } while (comein[ii] != 0xa8 && ii < 50);
                return comein;
            }
            else return new byte[0];

        }

        private int send_message(byte[] command) {
            try {
                comPort.Write(command, 0, command.Length);
            }
            catch { }

            // Write errors are swallowed and the result is always 1, so callers cannot tell
            // whether the frame was sent.
            return 1;
        }
    }
}
