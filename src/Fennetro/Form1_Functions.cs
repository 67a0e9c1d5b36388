/*
 * Implements a framed, checksummed, byte-stuffed request and reply protocol over serialPortAlco,
 * and uses it to read and write device settings into the form's controls. A request goes from a
 * SendTo overload to _SendTo. _SendTo appends a two-byte checksum, escapes 0xA8 and 0xA9, wraps
 * the frame in 0xA8 flags and retries until waitForACK sees an empty reply. The full SendTo
 * overload then calls ReadFrom, which collects the bytes between flags and passes them to
 * DecodeMessage to unstuff them, verify the checksum and convert them to the requested
 * DatenFormat. Each alcoGet and alcoSetGet method shown sends one command number, copies the reply
 * into its controls and shows, hides or locks them according to the reply's permission byte. All
 * traffic is appended to the shared mitschnitt builder, and a failed exchange clears
 * bKommunikationOK, after which the full SendTo overload sends nothing until the flag is true
 * again.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Fennetro
{
    public partial class Form1
    {
        #region receive and send Methods
    
        /*
       * DESCRIPTION: This Method decodes the message sent from the device via the serial port
       * ARGUMENTS:   Reference to received Message bytes, received Message length, send commande (cmd), Dataformat, 
       *				received data object, Berechtigungsspecifier
       * RETURNS:     real data length of the decoded message
       *
      *
        */ 
        #region decode

        private int DecodeMessage(byte[] ReceivedMessage, int ReceivedMessageLen, byte sendKennung, DatenFormat datentyp, ref object receivedData, ref byte Berechtigung)
        {
            // -1 is the result for every failure path (checksum mismatch, wrong command byte,
            // exception); only a frame that passes both checks overwrites it with 0 or a payload
            // length.
            int result = -1;
    
            try
            {
                // Unstuffing never makes a frame longer, so a buffer of the received length is
                // enough; i ends up as the unstuffed length.
                byte[] MessageOut = new byte[ReceivedMessageLen];
                int i = 0;

                // ByteStuffing aus ReceivedMessage herausrechnen:
                try
                {
                    for(int j=0; j<ReceivedMessageLen; j++) 
                    {
                        // 169 is 0xA9, the escape byte written by _SendTo; the byte after it is
                        // read in its place and the escape itself is dropped.
                        if(ReceivedMessage[j] == 169)
                        {
                            j++;
                            // ORing 32 (0x20) undoes the stuffing in _SendTo: 0x88|0x20 = 0xA8 and
                            // 0x89|0x20 = 0xA9, so the escaped flag and escape bytes come back.
                            MessageOut[i] = (byte) ((ReceivedMessage[j])|32);
                            i++;
                        }
                        else
                        {
                            MessageOut[i] = ReceivedMessage[j];
                            i++;
                        }
                    }
                }
                catch (Exception e) 
                {
                    errorlog("Fehler beim ByteStuffing.", e, true);
                    System.Windows.Forms.MessageBox.Show(e.ToString (), "Error ByteStuffing!");
                }

                // 2 Byte für Checksumme abziehen
                byte ChecksummeHigh = 0;
                byte ChecksummeLow = 0;
                // The last two unstuffed bytes are the checksum, so it is recomputed over
                // everything before them with the same routine the sender uses.
                ChecksummeBerechnen(MessageOut, i-2, ref ChecksummeHigh, ref ChecksummeLow);


                bool bChecksumError = false;
                // The high byte must match the second-to-last byte and the low byte must match the
                // last byte; otherwise the frame is rejected without being interpreted.
                if((ChecksummeHigh != MessageOut[i-2]) || (ChecksummeLow != MessageOut[i-1])) 
                {
                    bChecksumError = true;
                }

                try
                {
                    // The log entry shows the unstuffed frame, checksum bytes included, so it can
                    // be compared directly with the "PC->Gerät" lines written by _SendTo.
                    mitschnitt.Append(System.DateTime.Now.ToString("\r\nHH:mm:ss:ffffff") + "  Gerät->PC  ");
                    for(int j=0; j<i; j++) 
                    {
                        mitschnitt.Append(MessageOut[j].ToString("X2"));
                        mitschnitt.Append(" ");
                    }
                    if(bChecksumError) 
                    {
                        mitschnitt.Append(" Checksumme falsch");
                        // A bad checksum leaves result at -1, and the payload block below is
                        // skipped.
                        result = -1;
                    }
                }
                catch (Exception e) 
                {
                    errorlog("Fehler beim Loggen der Daten.", e, true);
                    System.Windows.Forms.MessageBox.Show(e.ToString (), "Error Show Data!");
                }

                if(!bChecksumError) 
                {
                    // Expected layout after unstuffing: byte 0 is 0, byte 1 echoes the command
                    // byte that was sent, byte 2 holds the permission byte, then the payload, then
                    // two checksum bytes.
                    if ((MessageOut[0] == 0) && (MessageOut[1] == sendKennung)){
                        // A reply made only of 0, the command byte and the two checksum bytes has
                        // i = 4 and returns 0; waitForACK treats exactly this value as an
                        // acknowledgement.
                        if(i < 5)					//Hab ich kein Ergebnis, hab ich auch keine Berechtigungskennung 
                        {
                            result = 0;
                        }
                        else
                        {
                            // The payload is everything between the permission byte and the
                            // checksum; for example, i = 9 gives a 4-byte payload copied from
                            // indexes 3 to 6, with the checksum at 7 and 8.
                            byte[] rData = new byte[i-5];
                            System.Array.Copy(MessageOut, 3, rData, 0, i-5);
                            // The payload length becomes the return value, which ReadFrom passes
                            // on and SendTo uses to judge success.
                            result = i-5;

                            // The permission byte is written back through the ref parameter; bit
                            // 0x01 is logged as read access and bit 0x10 as write access, so 0x11
                            // means both.
                            Berechtigung = MessageOut[2];
                            mitschnitt.Append("\r\nBerechtigung: 0x" + Berechtigung.ToString("X2"));
                            if((Berechtigung & 1) == 1) mitschnitt.Append(" lesen ");
                            if((Berechtigung & 0x10) == 0x10) mitschnitt.Append(" schreiben ");				

                            int tempInt = 0;

                            //Data von byteArray in object reinschreiben
                            switch (datentyp)
                            {
                                case DatenFormat._WideString:
                                    // Encoding.Unicode is UTF-16 little-endian, two bytes per
                                    // character, so a 6-byte payload gives a 3-character string.
                                    receivedData = Encoding.Unicode.GetString(rData, 0, result);
                                    break;
                                case DatenFormat._String:
                                    receivedData = Encoding.ASCII.GetString(rData, 0, result);
                                    break;
                                case DatenFormat._Zahl1Byte:
                                    // Only the first payload byte is used; any further payload
                                    // bytes are ignored.
                                    receivedData = (int) rData[0];
                                    break;
                                case DatenFormat._Zahl2Byte:
                                    // Numbers are little-endian: the payload E8 03 gives
                                    // 0x03*0x100 + 0xE8 = 1000, matching how SendTo encodes
                                    // _Zahl2Byte.
                                    tempInt = rData[1];
                                    tempInt *= 0x100;
                                    tempInt += rData[0];
                                    receivedData = tempInt;
                                    break;
                                case DatenFormat._Zahl3Byte:
                                    // Same little-endian order over three bytes: 40 42 0F gives
                                    // 0x0F4240 = 1000000.
                                    tempInt = rData[2];
                                    tempInt *= 0x100;
                                    tempInt += rData[1];
                                    tempInt *= 0x100;
                                    tempInt += rData[0];
                                    receivedData = tempInt;					
                                    break;
                                case DatenFormat._Date:
                                    // Day, month and year offset are decoded by getDatumFromData;
                                    // _DateTime below also reads hour, minute and second.
                                    receivedData = getDatumFromData(rData);
                                    break;
                                case DatenFormat._DateTime:
                                    receivedData = getDatumUhrzeitFromData(rData);
                                    break;
                                case DatenFormat._ByteArray:
                                    // The caller receives the new payload array itself, not the
                                    // buffer it passed in.
                                    receivedData = rData;
                                    break;
                                default:
                                    // An unknown format leaves receivedData unchanged while the
                                    // payload length is still returned as success.
                                    errorlog("Unbekannter Datentyp.", null, false);
                                    break;
                            }
                        
                            // This logs whatever receivedData now holds, so for _ByteArray the log
                            // shows the array's type name rather than its bytes.
                            mitschnitt.Append("\r\nWert: " + receivedData.ToString());
                        }
                    }
                    else
                    {
                        result = -1;
                        // A mismatched command byte means the reply belongs to another request; it
                        // is logged and counted as a failure so that SendTo retries.
                        errorlog("Kennung '" + MessageOut[1] + "' der empfangenen Daten stimmt nicht mit gesendeter Kennung '" + sendKennung + "' ueberein.", null, true);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while decoding is reported to the log and in a dialog, and the
                // frame counts as failed.
                result = -1;
                errorlog("Fehler beim Decodieren der empfangenen Daten.", e, true);
                MessageBox.Show("Fehler beim Decodieren der empfangenen Daten.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Reads the bytes as day, month, and year minus 2000, the same order SendTo writes for
        /// _Date. With fewer than three bytes it returns the default DateTime, which equals
        /// DateTime.MinValue.
        /// </summary>
        private DateTime getDatumFromData(byte[] data)
        {
            DateTime datum = new DateTime();

            if(data.Length < 3)
            {
                errorlog("Zu wenig Daten für zum Interpretieren eines Datums.", null, false);
            }
            else
            {
                int t = data[0];
                int m = data[1];
                // The year travels as a single byte offset from 2000, so it can only cover the
                // years 2000 to 2255.
                int j = data[2] + 2000;

                try
                {
                    // The DateTime constructor throws for impossible values such as month 0 or 13,
                    // or day 31 in a 30-day month; the catch turns that into MinValue.
                    datum = new DateTime(j, m, t);
                }
                catch(Exception e)
                {
                    errorlog("Fehler beim Interpretieren eines Datums: DateTime(" + 
                        j + ", " +
                        m + ", " + 
                        t + ").", e, false);
                    datum = DateTime.MinValue;	
                }
            }

            return datum;
        }

        /// <summary>
        /// Reads six bytes in the order day, month, year minus 2000, hour, minute, second,
        /// mirroring the _DateTime branch of SendTo; bytes past the sixth are ignored.
        /// </summary>
        private DateTime getDatumUhrzeitFromData(byte[] data)
        {
            DateTime datum = new DateTime();

            if(data.Length < 6)
            {
                errorlog("Zu wenig Daten für zum Interpretieren eines Datums mit Uhrzeit.", null, false);
            }
            else
            {
                int t = data[0];
                int m = data[1];
                int j = data[2] + 2000;
                int h = data[3];
                int n = data[4];
                int s = data[5];

                try
                {
                    // Values outside the valid ranges (hour 24, minute 60 and so on) make the
                    // constructor throw; the catch returns the default DateTime instead.
                    datum = new DateTime(j, m, t, h, n, s);
                }
                catch(Exception e)
                {
                    errorlog("Fehler beim Interpretieren eines Datums mit Uhrzeit: DateTime(" + 
                        j + ", " +
                        m + ", " + 
                        t + ", " +
                        h + ", " +
                        n + ", " +
                        s + ").", e, false);
                    datum = new DateTime();	
                }
            }

            return datum;
        }

        /*
       * DESCRIPTION: This Method creates the checksum from the byte message
       * ARGUMENTS:   reference to the byte array with message bytes, message length, two checksum bytes
       * RETURNS:     nothing, but change the values of referenced ChecksumHigh and ChecksumLow 
       *
      */
        private void ChecksummeBerechnen(byte[] Message, int MessageLen, ref byte ChecksummeHigh, ref byte ChecksummeLow) 
        {
            // Two-byte running checksum that both DecodeMessage and _SendTo use. Only the first
            // MessageLen bytes count, and a length of zero or less yields 0x00 0x00.
            try
            {
                ChecksummeHigh = 0;
                ChecksummeLow = 0;
                int temp = 0;
                for(int i=0; i<MessageLen; i++) 
                {
                    // Each step adds the byte to the 16-bit value high*256+low, then adds (new low
                    // XOR byte) to the high byte, wrapping at 256. Example for 05 03: after 05,
                    // low=05 and high=00+(05^05)=00; after 03, the sum is 8, so low=08 and
                    // high=00+(08^03)=0x0B.
                    temp = ChecksummeHigh*256+ChecksummeLow;
                    temp += Message[i];
                    ChecksummeLow = (byte) (temp & 0xff);
                    // Any carry beyond 16 bits is masked off, so the value wraps instead of
                    // overflowing.
                    ChecksummeHigh = (byte) ((temp & 0xff00) >> 8);
                    ChecksummeHigh += (byte) (ChecksummeLow^Message[i]);
                }
            }
            catch(Exception e)
            {
                errorlog("Fehler beim Berechnen der Checksumme.", e, false);
            }
        }

        #endregion decode

        #region send

        //SendTo(1) -> allein die 1 senden
        /*
       * DESCRIPTION: This Method 'sends' only the byte at message postion 0 via _SendTo,  
       * ARGUMENTS:   Kennung: byte, which will be set at the first position in the message
       * RETURNS:     returns value of _SendTo()
       *
      *
      */
        private bool SendTo(byte Kennung)
        {
            // This sends only the command byte and waits only for the ACK; it reads no reply data
            // and does not check bKommunikationOK.
            byte[] MessageIn = new byte[MAX_MESSAGE_LEN];

            MessageIn[0] = Kennung;
            return _SendTo(Kennung, MessageIn, 1);

        }

    
        /*
       * DESCRIPTION: This Method sends a message with the default timeout of 300 ms
       * ARGUMENTS:   Kennung (byte), Data format, bSend (bool), reference to received data object, 
       *				reference to received permission byte
       * RETURNS:     returns value of SendTo() with timeout
       *
      *
        */ 
        private bool SendTo(byte Kennung, DatenFormat datentyp, bool bSend, ref object receivedData, ref byte Berechtigung)
        {
            // The received length is discarded here, and 300 ms is the reply timeout passed on to
            // ReadFrom.
            int tmp = 0;
            return SendTo(Kennung, datentyp, bSend, ref receivedData, ref Berechtigung, ref tmp, 300);
        }

        /*
       * DESCRIPTION: This Method 'sends' a message of send-Command plus data
       * ARGUMENTS:   Kennung (byte), Data format, bSend (bool), reference to received data object, 
       *				reference to received permission byte, length of received Data object, timeout
       * RETURNS:     bool: true if the communication succeeded
       *
      *
        */ 
        private bool SendTo(byte Kennung, DatenFormat datentyp, bool bSend, ref object receivedData, ref byte Berechtigung, ref int nReceivedDataLänge, int nTimeOut)
        {
            // Once bKommunikationOK is false, this returns false at once without touching the
            // port.
            bool result = false;

            if(bKommunikationOK)
            {
                result = true;

                //die Message wird so angelegt, dass sie erstmal mit der Kennung gefüllt wird, das spart
                //das i++ im if-Block
                byte[] MessageIn = new byte[MAX_MESSAGE_LEN];
                // The command byte always comes first; with bSend false nothing else is added, so
                // a one-byte message acts as a read request.
                MessageIn[0] = Kennung;
                int MessageInLen = 1;
            
                // With bSend true, receivedData holds the value to send and must match datentyp;
                // the cast in the matching branch throws if it does not.
                if(bSend)
                {
                    byte[] dataToSend;

                    //die empfangenen Daten in einen Bytestrom verwandeln
                    if (datentyp == DatenFormat._String)
                    {
                        // An empty string is sent as one zero byte, so the device still receives a
                        // payload (MessageInLen 2).
                        if (((string)receivedData).Length > 0)
                            dataToSend = Encoding.ASCII.GetBytes((string)receivedData);
                        else
                            dataToSend = new byte[1];
                        
                        // The encoded string is not length-checked against MAX_MESSAGE_LEN here;
                        // _SendTo relies on the message fitting its buffers.
                        System.Array.Copy(dataToSend, 0, MessageIn, 1, dataToSend.Length);
                        MessageInLen = dataToSend.Length + 1;
                    }
                    else if (datentyp == DatenFormat._WideString)
                    {
                        if (((string)receivedData).Length > 0)
                            dataToSend = Encoding.Unicode.GetBytes((string)receivedData);
                        else
                            dataToSend = new byte[1];
                        
                        System.Array.Copy(dataToSend, 0, MessageIn, 1, dataToSend.Length);
                        MessageInLen = dataToSend.Length + 1;
                    }
                    else if (datentyp == DatenFormat._ByteArray && ((byte[])receivedData).Length > 0)
                    {
                        // An empty byte array matches no branch, so only the command byte is sent,
                        // just as in a read.
                        System.Array.Copy((byte[])receivedData, 0, MessageIn, 1, ((byte[])receivedData).Length);
                        MessageInLen = ((byte[])receivedData).Length + 1;
                    }
                    else if (datentyp == DatenFormat._Zahl1Byte)
                    {
                        // Unboxing needs a boxed int; a boxed long or short in receivedData would
                        // throw InvalidCastException.
                        int zahl = (int) receivedData;
                        MessageIn[1] = (byte) (zahl & 0x000000ff);
                        MessageInLen = 2;
                    }
                    else if (datentyp == DatenFormat._Zahl2Byte)
                    {
                        int zahl = (int) receivedData;
                        // Little-endian, low byte first: 1000 (0x03E8) becomes E8 03. Bits above
                        // 16 are dropped, so 70000 (0x11170) goes out as 70 11, i.e. 0x1170.
                        MessageIn[1] = (byte) (zahl & 0x000000ff);
                        MessageIn[2] = (byte) ((zahl & 0x0000ff00) >> 8);
                        MessageInLen = 3;
                    }
                    else if (datentyp == DatenFormat._Zahl3Byte)
                    {
                        int zahl = (int) receivedData;
                        MessageIn[1] = (byte) (zahl & 0x000000ff);
                        MessageIn[2] = (byte) ((zahl & 0x0000ff00) >> 8);
                        // Three bytes, low first; anything above 0xFFFFFF is cut off.
                        MessageIn[3] = (byte) ((zahl & 0x00ff0000) >> 16);
                        MessageInLen = 4;					
                    }
                    else if (datentyp == DatenFormat._DateTime)
                    {
                        // Byte order matches getDatumUhrzeitFromData: day, month, year minus 2000,
                        // hour, minute, second.
                        DateTime datum = (DateTime) receivedData;
                        MessageIn[1] = (byte) datum.Day;
                        MessageIn[2] = (byte) datum.Month;
                        MessageIn[3] = (byte) (datum.Year - 2000);
                        MessageIn[4] = (byte) datum.Hour;
                        MessageIn[5] = (byte) datum.Minute;
                        MessageIn[6] = (byte) datum.Second;
                        MessageInLen = 7;					
                    }
                    else if (datentyp == DatenFormat._Date)
                    {
                        // Sends only day, month and year offset; the time of day is not
                        // transmitted.
                        DateTime datum = (DateTime) receivedData;
                        MessageIn[1] = (byte) datum.Day;
                        MessageIn[2] = (byte) datum.Month;
                        MessageIn[3] = (byte) (datum.Year - 2000);
                        MessageInLen = 4;					
                    }
                }

                // Up to five full exchanges. Each one sends the frame (which has its own ACK
                // retries in _SendTo) and then waits for the data reply.
                for(int i=0; i<5; i++)
                {
                    // Bytes left over from an earlier exchange are discarded so that ReadFrom does
                    // not mistake them for this reply.
                    serialPortAlco.DiscardInBuffer();
                    result = _SendTo(Kennung, MessageIn, MessageInLen);

                    if(result)
                    {
                        // receivedData is passed on by ref, so a reply with a payload replaces the
                        // value that was sent; a reply without payload leaves it unchanged.
                        int nLength = ReadFrom(Kennung, datentyp, ref receivedData, ref Berechtigung, nTimeOut);
                        nReceivedDataLänge = nLength;
                    
                        // A positive length always counts as success. For _String, _WideString and
                        // _ByteArray the attempt counts as successful whatever ReadFrom returned,
                        // so an empty reply (0) is accepted for these formats.
                        result = (nLength > 0) ? true : ((datentyp == DatenFormat._String) || (datentyp == DatenFormat._WideString) || (datentyp == DatenFormat._ByteArray));

                    }

                    if(result) 
                    {
                        break;
                    }

                    // 600 ms pause between failed exchanges; "Wiederholung" is logged after every
                    // failed attempt, the fifth included.
                    Thread.Sleep(600);
                    mitschneidenBefehl("Wiederholung");
                }

                if(result == false)
                {
                    // Later calls of this overload then return false immediately until
                    // bKommunikationOK is set to true again.
                    bKommunikationOK = false;	// Wenn die Verbindung nicht funktioniert, hat die HMI nichts mehr am PC-Port verloren.
                    mitschneidenBefehl("bKommunikationOK: " + bKommunikationOK.ToString());
                }
            }
            return result;
        }

        /*
       * DESCRIPTION: This Method sends a message of command plus one data byte 
       * ARGUMENTS:   Kennung, Message
       * RETURNS:     returns value of _SendTo()
      *
        */ 
        private bool SendTo(byte Kennung, byte Message)
        {
            // Command byte plus one data byte. Like the one-byte overload, it waits only for the
            // ACK and ignores bKommunikationOK.
            byte[] MessageIn = new byte[MAX_MESSAGE_LEN];
            MessageIn[0] = Kennung;
            MessageIn[1] = Message;

            return _SendTo(Kennung, MessageIn, 2); 
        }
     
        /*
       * DESCRIPTION: This Method 'really' sends the bytestream prepared for sending by SendTo(..), then waits for the acknowledge
       * ARGUMENTS:   Kennung: byte at 1.message position: the instruction for the device; 
       *				MessageIn: byte array of full message
       *				MessageInLen: Length of real message
       * RETURNS:     bool: SendOK
      *
        */ 
        public bool _SendTo(byte Kennung, byte[] MessageIn, int MessageInLen)
        {
            // Returns true only if the device acknowledged one of the attempts; exceptions during
            // framing or writing also produce false.
            bool SendOK = true;

            try
            {
                //hilfsvariable für ByteStuffing
                byte[] hMessage = new byte[MAX_MESSAGE_LEN+2];

                //temporare Variable für ByteStuffing
                byte[] tempMessage = new byte[MAX_MESSAGE_LEN*2+4];

                //Message die mit Checksumme versehen ist.
                byte[] MessageOut = new byte[MAX_MESSAGE_LEN*2+6];

                byte ChecksummeHigh = 0;
                byte ChecksummeLow = 0;

                // The checksum covers the raw, unstuffed message, as DecodeMessage expects on the
                // receiving side.
                ChecksummeBerechnen(MessageIn, MessageInLen, ref ChecksummeHigh, ref ChecksummeLow);

                //Nachricht in temporärem Array schreiben um richtige Checksummenbytes anzuhängen
                // hMessage is MAX_MESSAGE_LEN+2 long, so MessageInLen must not exceed
                // MAX_MESSAGE_LEN or the checksum bytes fall outside it.
                Array.Copy(MessageIn, hMessage, MessageInLen);
                // n is the unstuffed length plus the checksum's high and low bytes, in that order.
                int n = MessageInLen + 2;
                hMessage[n-2] = ChecksummeHigh;
                hMessage[n-1] = ChecksummeLow;

                //Nachricht bytestuffen
                int j = 0;
                for(int i=0; i<n; i++) 
                {
                    // Stuffing keeps 0xA8 out of the frame body so that it can only appear as a
                    // start or stop flag: 0xA8 becomes A9 88 and 0xA9 becomes A9 89. For example,
                    // 04 A8 turns into 04 A9 88.
                    if(hMessage[i] == 0xa8) 
                    {	
                        tempMessage[j] = 0xa9;
                        j++;
                        tempMessage[j] = 0x88;
                        j++;
                    }
                    else if(hMessage[i] == 0xa9) 
                    {
                        tempMessage[j] = 0xa9;
                        j++;
                        tempMessage[j] = 0x89;
                        j++;
                    }
                    else 
                    {
                        tempMessage[j] = hMessage[i];
                        j++;
                    }	
                }

                //Start- und Stop-Kennung hinzufügen
                int nOut = j + 2;
                // The stuffed body starts at index 1, leaving index 0 for the start flag.
                // tempMessage can be up to twice n long, which is why it and MessageOut are sized
                // with MAX_MESSAGE_LEN*2.
                Array.Copy(tempMessage, 0, MessageOut, 1, j);
                // 0xA8 (168) is the flag ReadFrom looks for to start and to end a frame.
                MessageOut[0] = 0xa8;	// Startflag
                MessageOut[nOut-1] = 0xa8;	// Stopflag


                // SendOK is cleared here so that it is true only after an ACK; the earlier true
                // only covers the case where no exception occurs before this point.
                SendOK = false;

                // Each attempt rewrites the whole frame and waits up to 100 ms for the ACK inside
                // waitForACK.
                for(int i=0; i<5; i++) //5 Sendeversuche
                {
                    // Unread input is dropped before each write so that a stale frame is not read
                    // as this message's ACK.
                    serialPortAlco.ReadExisting();

                    mitschnitt.Append(System.DateTime.Now.ToString("\r\nHH:mm:ss:ffffff") + "  PC->Gerät  ");
                    // The log records the unstuffed message plus checksum, not the flagged and
                    // stuffed bytes that actually go on the wire.
                    for(int ii=0; ii<n; ii++) 
                    {
                        mitschnitt.Append(hMessage[ii].ToString("X2"));
                        mitschnitt.Append(" ");
                    }

                    serialPortAlco.Write(MessageOut, 0, nOut);
                    // The ACK is an empty reply frame echoing Kennung; any other reply, including
                    // one with a payload, counts as no ACK.
                    if(waitForACK(Kennung)) 
                    {
                        SendOK = true;
                        break;
                    }
                    else
                    {
                        // For commands 1 and 2 a missing ACK ends the loop at once, so _SendTo
                        // returns false after a single write.
                        if(Kennung == 1 || Kennung == 2) // Bei diesen Kommandos keinen weiteren Versuch starten
                        {
                            break;
                        }

                        // 200 ms pause before the next write attempt.
                        Thread.Sleep(200);
                    }
                }
            }
            catch(Exception e)
            {
                // An exception anywhere above ends all attempts; it is logged and reported as not
                // sent.
                SendOK = false;
                errorlog("Fehler beim Senden an das Gerät.", e, true);
            }
        
            return SendOK;
        }


        /*
       * DESCRIPTION: This Method waits for an acknowledgement from the device
       * ARGUMENTS:   Kennung: 
       * RETURNS:     bool: true if the acknowledgement was received
      *
        */ 
        private bool waitForACK(byte Kennung)
        {
            // The array is only a placeholder. Because an ACK carries no payload, DecodeMessage
            // never replaces it in the success case.
            object data = new byte[MAX_MESSAGE_LEN];
            byte Berechtigung = 0;
            // Only 0 means acknowledged. A payload length (>0), a rejected frame (-1) and a
            // timeout (-2) all count as failure.
            return (ReadFrom(Kennung, DatenFormat._ByteArray, ref data, ref Berechtigung, 100) == 0);
        }

        #endregion send

        #endregion receive and send Methods

        #region read dataset
        
        /*
       * DESCRIPTION: This Method reads a datapacket from the device
       * ARGUMENTS:   Kennung to ensure, that the right follow packet from the device is received, 
       *				data format, object reference, permission reference, timeout
       * RETURNS:     length of received real data
       *
      */
        private int ReadFrom(byte Kennung,DatenFormat datentyp, ref object receivedData, ref byte Berechtigung, int nTimeOut)
        {
            // Every raw byte read below, flags and escapes included, is appended to this log line.
            mitschnitt.Append(System.DateTime.Now.ToString("\r\nHH:mm:ss:ffffff") + "  Rohdaten      ");

            // result doubles as the receive state: -1 means waiting for a start flag, 0 or more is
            // the number of bytes collected since the flag, and after decoding it holds
            // DecodeMessage's return value.
            int result = -1;
            // Same size as the stuffed-frame buffer in _SendTo, enough for a stuffed
            // maximum-length message without its two flags.
            byte[] ReceivedMessage = new byte[MAX_MESSAGE_LEN*2+4];

            try
            {
                // The deadline is fixed when the call starts; incoming bytes do not extend it.
                DateTime datum = System.DateTime.Now.AddMilliseconds(nTimeOut);

                while(true)
                {
                    // The loop polls without sleeping, so it runs continuously until a frame is
                    // complete or the deadline passes.
                    if(serialPortAlco.BytesToRead > 0)
                    {
                        //Buffer ggf. überschreiben.
                        if(result >= (MAX_MESSAGE_LEN*2+4))
                            result = -1;
                    
                        byte Zeichen = (byte) serialPortAlco.ReadByte(); 
                        mitschnitt.Append(Zeichen.ToString("X2"));
                        mitschnitt.Append(" ");

                        if((Zeichen == 168) && (result <= 0))
								// Startkennung empfangen und danach noch keine Daten im Buffer (also keine Doppelten Startkennungen decodieren)
                        {
                            // An 0xA8 with nothing collected yet starts a new frame. Consecutive
                            // flags, such as a stop flag followed by the next start flag,
                            // therefore just restart at 0.
                            result = 0;
                        }
                        else if((Zeichen == 168) && (result > 0))
							// Endkennung empfangen und danach schon Daten im Buffer
                        {
                            try
                            {
                                // The collected bytes are still stuffed; DecodeMessage unstuffs
                                // them, and its result (length, 0 or -1) is returned.
                                result = DecodeMessage(ReceivedMessage, result, Kennung, datentyp, ref receivedData, ref Berechtigung);
                                // The loop ends after the first complete frame, even one that
                                // DecodeMessage rejects.
                                break;
                            }
                            catch (Exception e)
                            {
                                errorlog("Fehler beim Decodieren der empfangenen Nachricht.", e, true);
                                System.Windows.Forms.MessageBox.Show(e.ToString (), "Error Decode Message");
                            }
                        }
                        else if(result >= 0)
                        {
                            // Bytes are stored only after a start flag; anything arriving while
                            // result is -1 is dropped.
                            ReceivedMessage[result] = Zeichen;
                            result++;
                        }
                    }

                    // The deadline is checked after each polled byte, so a frame still arriving
                    // when time runs out is cut off and reported as a timeout.
                    if(datum < System.DateTime.Now)
                    {
                        // Timeouts for command 2 are not written to the error log.
                        if(Kennung != 2) //No 2 - Selftest
                        {
                            errorlog("Timeout beim Senden mit Kennung '" + Kennung + "' an das Geraet (Timeout: " + nTimeOut + " ms)", null, false);
                        }
                        // -2 marks a timeout, distinct from -1 for a rejected frame.
                        result = -2;
                        break; //Timeout
                    }
                }
            }
            catch(Exception e)
            {
                // Port errors such as a closed port end up here, are shown in a dialog and return
                // -1.
                result = -1;
                errorlog("Fehler beim Empfangen von Nachrichten am Seriellen Port.", e, true);
                System.Windows.Forms.MessageBox.Show(e.ToString (), "Error SerialPort");
            }

            return result;
        }

        #endregion read dataset

        #region PING

        /// <summary>
        /// Disables pinging through PingEnable and then blocks for 250 ms before returning to the
        /// caller.
        /// </summary>
        private void lockPing()
        {
            PingEnable(false);
            Thread.Sleep(250);
        }

        /// <summary>
        /// Counterpart to lockPing; it re-enables pinging without any delay.
        /// </summary>
        private void unlockPing()
        {
            PingEnable(true);
        }

        #endregion PING

        #region read device data
        /// <summary>
        /// Reads the device's header values into the form in a fixed order. Each call runs only if
        /// every earlier one succeeded, so the first failure skips all the rest. The final table
        /// setup runs whether or not the reads succeeded.
        /// </summary>
        private bool getKopfdaten()
        {
            bool nReturn = true; 
            
            try
            {
                // Tab Device Settings
    
                mitschneidenBefehl("Kopfdaten lesen start");
                // Device type comes first; if it fails, nothing else is requested.
                nReturn = alcoGetGeraetetyp();
                if(nReturn) nReturn = alcoGetSoftwareversion();
                if(nReturn) nReturn = alcoGetSoftwareDatum();
                if(nReturn) nReturn = alcoSetGetGeraetenummer(false);
                if(nReturn) nReturn = alcoSetGetSensornummer(false);
                if(nReturn) nReturn = alcoSetGetProbenahmenummer(false);
                if(nReturn) nReturn = alcoSetGetPCBnummer(false);
                if(nReturn) nReturn = alcoSetGetEinblasvolumen(false);
                if(nReturn) nReturn = alcoSetGetDatumUhrzeit(false, System.DateTime.Now);
                if(nReturn) nReturn = alcoSetGetTastenTon(false);
                if(nReturn) nReturn = alcoSetGetKalibrierKonzentration(false, 0);
                if(nReturn) nReturn = alcoSetGetKalibrierIntervall(false, 0);
                if(nReturn) nReturn = alcoSetGetAnzahlMessungen(false, 0);
                if(nReturn) nReturn = alcoSetGetAnzahlNullMessungen(false, 0);
                if(nReturn) nReturn = alcoSetGetGeraetAnzMessungen(false, 0);
                if(nReturn) nReturn = alcoSetGetGeraetAnz1mgl(false, 0);
                if(nReturn) nReturn = alcoSetGetGeraetKonzentration(false, 0);
                if(nReturn) nReturn = alcoSetGetKalibrierintegral(false);
                if(nReturn) nReturn = alcoSetGetFlowkorrektur(false);
                if(nReturn) nReturn = alcoSetGetLetzteKalibrierung(false);
                if(nReturn) nReturn = alcoSetGetNächsteKalibrierung(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerLEDRot(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerLEDGruen(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerLEDGelb(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerSignalgeber(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerProbe(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerTemperatur(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerSpeicher(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerRTC(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerAlkoholSensor(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerEinblasfehler(false);
                if(nReturn) nReturn = alcoSetGetFehlerzählerKalfehler(false);
                if(nReturn) nReturn = alcoSetGetSprache(false, 0);
                if(nReturn) nReturn = alcoSetGetEinheit(false, 0);
                if(nReturn) nReturn = alcoGetConfigName(false, "");
                if(nReturn) nReturn = alcoGetConfigFamilie(false, "");
                if(nReturn) nReturn = alcoGetConfigVersion(false, "");
                if(nReturn) nReturn = alcoGetReportEditor(false);
                if(nReturn) nReturn = alcoSetGetServicePin(false, 0);

                // bTemp starts as true and is updated through the ref parameter; the four
                // start-text reads below run only when it remains true.
                bool bTemp = true;
                if(nReturn) nReturn = alcoSetGetStarttextOnOff(false, ref bTemp);
                if(bTemp)
                {
                    if(nReturn) nReturn = alcoSetGetStarttext(1, false);
                    if(nReturn) nReturn = alcoSetGetStarttext(2, false);
                    if(nReturn) nReturn = alcoSetGetStarttext(3, false);
                    if(nReturn) nReturn = alcoSetGetStarttext(4, false);
                }
                mitschneidenBefehl("Kopfdaten lesen ende");

                // These two steps run even when a read above failed; only an exception skips them.
                tabDatenspeicherSetzen();
                createMessdatentabelle();
            }
            catch(Exception e)
            {
                nReturn = false;
                errorlog("Fehler beim Anfordern der Kopfdaten.", e, true);
            }

            return nReturn;
        }

        #region create Messdatatable 

        /*
       * DESCRIPTION: This Method creates the value table for the measurement data sets in the grid
       * ARGUMENTS:   None
       * RETURNS:     None
       *
      *
      */
        private void createMessdatentabelle()
        {
            // All columns are removed first, so calling this again rebuilds the grid rather than
            // appending to it.
            gridDaten.Columns.Clear();
            gridDaten.ReadOnly = true;

            // Each column header comes from getUebersetzung using the column name as the key, so
            // the headers follow the current translation.
            gridDaten.Columns.Add("colNr", getUebersetzung("colNr", "DataGridViewTextBoxColumn"));
            gridDaten.Columns["colNr"].Width = 30;
            gridDaten.Columns["colNr"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridDaten.Columns.Add("colDatum", getUebersetzung("colDatum", "DataGridViewTextBoxColumn"));
            gridDaten.Columns["colDatum"].Width = 80;
            gridDaten.Columns["colDatum"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridDaten.Columns.Add("colUhrzeit", getUebersetzung("colUhrzeit", "DataGridViewTextBoxColumn"));
            gridDaten.Columns["colUhrzeit"].Width = 80;
            gridDaten.Columns["colUhrzeit"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridDaten.Columns.Add("colWert", getUebersetzung("colWert", "DataGridViewTextBoxColumn"));
            gridDaten.Columns["colWert"].Width = 70;
            gridDaten.Columns["colWert"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridDaten.Columns.Add("colEinheit", getUebersetzung("colEinheit", "DataGridViewTextBoxColumn"));
            gridDaten.Columns["colEinheit"].Width = 190;
            gridDaten.Columns["colEinheit"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // The number of extra fields is requested from the device, and one column is added for
            // each. A count of 0 or less adds none.
            int nMessdatensatzAnzahl = alcoSetGetAnzahlMessdatenzusatzfelder(false, 0);

            for(int i=1; i<=nMessdatensatzAnzahl; i++)
            {
                string Bezeichnung = alcoGetMessdatensatzZusatzfeldBezeichnung(i);
                // Extra columns are numbered from 1 (colZusatz1, colZusatz2 and so on), and the
                // device supplies each header text.
                int index = gridDaten.Columns.Add("colZusatz" + i, Bezeichnung);
                gridDaten.Columns[index].Width = 150;
                gridDaten.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
        }
    
        #endregion create Messdatatable 

        /*
       * DESCRIPTION: This Method reads the hardware device type
       * ARGUMENTS:   None
       * RETURNS:     boolean: True success, False not success, label dfGeraetetyp: If true the read value is transmitted to the label instance
       *
      *
        */
        public bool alcoGetGeraetetyp() 
        {
            // Command 4, read only: bSend is false, so the "" placeholder is never sent. The label
            // is updated only on success and keeps its old text otherwise.
            object receivedData = "";
            byte Berechtigung = 0;

            mitschneidenBefehl("Gerätetyp");
            bool nReturn = SendTo(4, DatenFormat._WideString, false, ref receivedData, ref Berechtigung);
            if(nReturn) dfGeraetetyp.Text = (string) receivedData;
        
            return nReturn;
        }
        /*
       * DESCRIPTION: This Method controls the hardware value for Geraetenummer (if bSet it will set the value from
       *                the edit box to the device)
       * ARGUMENTS:   bSet
       * RETURNS:     boolean: True success, False not success, label dfGeraetenummer: the read value is transmitted to the label instance
       *
      *
        */
        public bool alcoSetGetGeraetenummer(bool bSet)
        {
            // Command 5. When reading, the "" placeholder is not sent. When setting, the edit box
            // text is sent. In both cases the reply, if it has a payload, replaces receivedData.
            object receivedData = "";
            byte Berechtigung = 0;

            if(bSet) receivedData = dfEdGeraeteNummer.Text;

            mitschneidenBefehl("Gerätenummer");
            bool nReturn = SendTo(5, DatenFormat._String, bSet, ref receivedData, ref Berechtigung);

            if(nReturn) 
            {
                // After a set, the device answers with an ACK and a reply. If that reply has no
                // payload, receivedData still holds the sent text, and that text is shown here.
                dfGeraetenummer.Text = (string) receivedData;
                dfEdGeraeteNummer.Text = (string) receivedData;
            }
            else
            {
                dfGeraetenummer.Text = "";
                dfEdGeraeteNummer.Text = ""; 
            }
        
            // Berechtigung stays 0 when the exchange fails, so the fields are hidden. 0x01 shows
            // them read-only, and 0x11 (read and write) makes the edit box editable and reveals
            // pbInitialisieren. Any other value leaves visibility unchanged.
            if(Berechtigung == 0)
            {
                lbEdGeraeteNummer.Visible = false;
                dfEdGeraeteNummer.Visible = false;
                lbGeraetenummer.Visible = false;
                dfGeraetenummer.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                lbEdGeraeteNummer.Visible = true;
                dfEdGeraeteNummer.Visible = true;
                dfEdGeraeteNummer.ReadOnly = true;
                lbGeraetenummer.Visible = true;
                dfGeraetenummer.Visible = true;
            }
            else if(Berechtigung == 0x11)
            {
                lbEdGeraeteNummer.Visible = true;
                dfEdGeraeteNummer.Visible = true;
                dfEdGeraeteNummer.ReadOnly = false;
                lbGeraetenummer.Visible = true;
                dfGeraetenummer.Visible = true;
                // pbInitialisieren is only ever made visible here, never hidden, so once any field
                // grants write access it stays visible.
                pbInitialisieren.Visible = true;
            }
        
            return nReturn;
        }

        /*
       * DESCRIPTION: This Method controls the hardware value for the sensornumber (if bSet it will set the value from the edit box)
       * ARGUMENTS:   bSet
       * RETURNS:     boolean: True success, False not success, label dfSensorNr: the read value is transmitted to the label instance
       *
      *
        */ 
    
        public bool alcoSetGetSensornummer(bool bSet)
        {
            // Command 6, with the same set and get pattern and the same permission handling as the
            // device number.
            object receivedData = "";
            byte Berechtigung = 0;

            if(bSet) receivedData = dfEdSensorNummer.Text;

            mitschneidenBefehl("Sensornummer");
            bool bReturn = SendTo(6, DatenFormat._String, bSet, ref receivedData, ref Berechtigung); 

            if(bReturn) 
            {
                dfSensorNr.Text = (string) receivedData;
                dfEdSensorNummer.Text = (string) receivedData;
            }
            else
            {
                dfSensorNr.Text = "";
                dfEdSensorNummer.Text = ""; 
            }
        
            if(Berechtigung == 0)
            {
                lbEdSensorNummer.Visible = false;
                dfEdSensorNummer.Visible = false;
                lbSensorNr.Visible = false;
                dfSensorNr.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                lbEdSensorNummer.Visible = true;
                dfEdSensorNummer.Visible = true;
                dfEdSensorNummer.ReadOnly = true;
                lbSensorNr.Visible = true;
                dfSensorNr.Visible = true;
            }
            else if(Berechtigung == 0x11)
            {
                lbEdSensorNummer.Visible = true;
                dfEdSensorNummer.Visible = true;
                dfEdSensorNummer.ReadOnly = false;
                lbSensorNr.Visible = true;
                dfSensorNr.Visible = true;
                pbInitialisieren.Visible = true;
            }
        
            return bReturn; 
 
        }

        /*
       * DESCRIPTION: This Method controls the hardware value for the sample number (if bSet it will set the value from the edit box)
       * ARGUMENTS:   bSet
       * RETURNS:     boolean: True success, False not success, edit box dfEdProbenahme: the read value is transmitted to the instance
       *
      *
        */ 
    
        public bool alcoSetGetProbenahmenummer(bool bSet)
        {
            // Command 7. Only the edit box shows this value, so just it and its label follow the
            // permission byte.
            object receivedData = "";
            byte Berechtigung = 0;

            if(bSet) receivedData = dfEdProbenahme.Text;

            mitschneidenBefehl("Probenahmenummer");
            bool bReturn = SendTo(7, DatenFormat._String, bSet, ref receivedData, ref Berechtigung); 

            if(bReturn) 
            {
                dfEdProbenahme.Text = (string) receivedData;
            }
            else
            {
                dfEdProbenahme.Text = ""; 
            }
        
            if(Berechtigung == 0)
            {
                lbEdProbenahme.Visible = false;
                dfEdProbenahme.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                lbEdProbenahme.Visible = true;
                dfEdProbenahme.Visible = true;
                dfEdProbenahme.ReadOnly = true;
            }
            else if(Berechtigung == 0x11)
            {
                lbEdProbenahme.Visible = true;
                dfEdProbenahme.Visible = true;
                dfEdProbenahme.ReadOnly = false;
                pbInitialisieren.Visible = true;
            }
        
            return bReturn; 
 
        }
    
        /*
        * DESCRIPTION: This Method controls the hardware value for the pcbnumber (if bSet it will set the value from the edit box)
        * ARGUMENTS:   bSet
        * RETURNS:     boolean: True success, False not success, edit box dfEdPBCLOT: the read value is transmitted to the instance
        *
        *
        */ 
    
        public bool alcoSetGetPCBnummer(bool bSet)
        {
            // Command 8, with the same pattern as the sample number: one edit box, one label.
            object receivedData = "";
            byte Berechtigung = 0;

            if(bSet) receivedData = dfEdPBCLOT.Text;

            mitschneidenBefehl("PCB-Nummer");
            bool bReturn = SendTo(8, DatenFormat._String, bSet, ref receivedData, ref Berechtigung); 

            if(bReturn) 
            {
                dfEdPBCLOT.Text = (string) receivedData;
            }
            else
            {
                dfEdPBCLOT.Text = ""; 
            }
        
            if(Berechtigung == 0)
            {
                lbEdPBCLOT.Visible = false;
                dfEdPBCLOT.Visible = false;
            }
            else if(Berechtigung == 0x01)
            {
                lbEdPBCLOT.Visible = true;
                dfEdPBCLOT.Visible = true;
                dfEdPBCLOT.ReadOnly = true;
            }
            else if(Berechtigung == 0x11)
            {
                lbEdPBCLOT.Visible = true;
                dfEdPBCLOT.Visible = true;
                dfEdPBCLOT.ReadOnly = false;
                pbInitialisieren.Visible = true;
            }
        
            return bReturn; 
 
        }

        /// <summary>
        /// Command 9, sent and received as a 2-byte little-endian number.
        /// </summary>
        public bool alcoSetGetEinblasvolumen(bool bSet) 
        {
            object receivedData = "";
            byte Berechtigung = 0;

            // When setting, the text must parse as an Int32; only its low 16 bits reach the
            // device.
            if(bSet) receivedData = Int32.Parse(dfEdEinblas.Text);

            mitschneidenBefehl("Einblasvolumen");
            bool nReturn = SendTo(9, DatenFormat._Zahl2Byte, bSet, ref receivedData, ref Berechtigung);

            if(nReturn) 
            {
                // receivedData is an int after a successful read, or the parsed int after a set
                // answered without payload, so ToString gives the decimal value.
                dfEinblasvolumen.Text = receivedData.ToString();
                dfEdEinblas.Text = receivedData.ToString();
            }
            else
            {
                dfEinblasvolumen.Text = "";
                dfEdEinblas.Text = "";
            }
        
            if(Berechtigung == 0)
            {
                lbEdEinblas.Visible = false;
                dfEdEinblas.Visible = false;
                lbEinblasvolumen.Visible = false;
                dfEinblasvolumen.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                lbEdEinblas.Visible = true;
                dfEdEinblas.Visible = true;
                dfEdEinblas.ReadOnly = true;
                lbEinblasvolumen.Visible = true;
                dfEinblasvolumen.Visible = true;
            }
            else if(Berechtigung == 0x11)
            {
                lbEdEinblas.Visible = true;
                dfEdEinblas.Visible = true;
                dfEdEinblas.ReadOnly = false;
                lbEinblasvolumen.Visible = true;
                dfEinblasvolumen.Visible = true;
                pbInitialisieren.Visible = true;
            }
        
            return nReturn;
        }

        /*
       * DESCRIPTION: This Method controls the hardware date and time (if bSet it will set the given value)
       * ARGUMENTS:   bSet, DatumUhrzeit
       * RETURNS:     boolean: True success, False not success, label dfDatum/dfUhrzeit: the read value is transmitted to the label instance
       *
      *
        */ 
    
        public bool alcoSetGetDatumUhrzeit(bool bSet, DateTime DatumUhrzeit)
        {
            // Command 10. DatumUhrzeit is used only when bSet is true; getKopfdaten passes the
            // current time but reads.
            object receivedData = "";
            byte Berechtigung = 0;

            if(bSet) receivedData = DatumUhrzeit;

            mitschneidenBefehl("Datum Uhrzeit");
            // Command 10, date and time.
            bool nReturn = SendTo(10, DatenFormat._DateTime, bSet, ref receivedData, ref Berechtigung);

            if(nReturn) 
            {
                // The device time is kept in KDDatumUhrzeit, and its offset from the PC clock
                // (device minus PC) in KDDatumUhrzeitAbweichung.
                KDDatumUhrzeit = (DateTime) receivedData;
                KDDatumUhrzeitAbweichung = KDDatumUhrzeit - DateTime.Now;

                dfDatum.Text = KDDatumUhrzeit.ToShortDateString();
                dfUhrzeit.Text = KDDatumUhrzeit.ToLongTimeString();
            }
            else
            {
                dfDatum.Text = "";
                dfUhrzeit.Text = "";
            }
        
            // Only the time of day is compared. Within 30 s of the PC clock, timerUhrzeit runs and
            // the time is shown in gray; otherwise the timer stops and the time turns red. After a
            // failed read, the previous KDDatumUhrzeit is compared.
            if(Math.Abs((KDDatumUhrzeit.TimeOfDay - DateTime.Now.TimeOfDay).TotalSeconds) < 30)
            {
                timerUhrzeit.Start();
                dfUhrzeit.ForeColor = System.Drawing.Color.DimGray;
            }
            else
            {
                timerUhrzeit.Stop();
                dfUhrzeit.ForeColor = System.Drawing.Color.Red;
            }

            // The date turns red whenever the device's calendar day differs from the PC's,
            // regardless of the time difference.
            if(KDDatumUhrzeit.ToString("yyyyMMdd") == DateTime.Now.ToString("yyyyMMdd"))
            {
                dfDatum.ForeColor = System.Drawing.Color.DimGray;
            }
            else
            {
                dfDatum.ForeColor = System.Drawing.Color.Red;
            }

            // Berechtigung 0 hides every date and time control. 0x01 shows them but disables
            // cbUseSystemTime and both set buttons, and 0x11 enables those three.
            if(Berechtigung == 0)
            {
                lbEditDatum.Visible = false;
                dfEditDatum.Visible = false;
                lbDatum.Visible = false;
                dfDatum.Visible = false;
                lbEditUhrzeit.Visible = false;
                dfEditUhrzeit.Visible = false;
                lbUhrzeit.Visible = false;
                dfUhrzeit.Visible = false;
                cbUseSystemTime.Visible = false;
                pbDateEinstellungen.Visible = false;
                pbDateEinstellungen1.Visible = false;
            }
            else if(Berechtigung == 1)
            {
                lbEditDatum.Visible = true;
                dfEditDatum.Visible = true;
                lbDatum.Visible = true;
                dfDatum.Visible = true;
                lbEditUhrzeit.Visible = true;
                dfEditUhrzeit.Visible = true;
                lbUhrzeit.Visible = true;
                dfUhrzeit.Visible = true;
                cbUseSystemTime.Visible = true;
                pbDateEinstellungen.Visible = true;
                pbDateEinstellungen1.Visible = true;
                cbUseSystemTime.Enabled = false;
                pbDateEinstellungen.Enabled = false;
                pbDateEinstellungen1.Enabled = false;
            }
            else if(Berechtigung == 0x11)
            {
                lbEditDatum.Visible = true;
                dfEditDatum.Visible = true;
                lbDatum.Visible = true;
                dfDatum.Visible = true;
                lbEditUhrzeit.Visible = true;
                dfEditUhrzeit.Visible = true;
                lbUhrzeit.Visible = true;
                dfUhrzeit.Visible = true;
                cbUseSystemTime.Visible = true;
                pbDateEinstellungen.Visible = true;
                pbDateEinstellungen1.Visible = true;
                cbUseSystemTime.Enabled = true;
                pbDateEinstellungen.Enabled = true;
                pbDateEinstellungen1.Enabled = true;
            }
            return nReturn; 
 
        }

        #endregion read device data
    }
}
