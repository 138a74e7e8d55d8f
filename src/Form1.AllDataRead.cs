/*
 * Reads the device's whole state on a worker thread and loads it into the form. It first runs an
 * exchange specific to the link: over USB through myDevice, or over LAN through connectStream
 * after sending the communication password. That exchange shows temperatures, the heating icon,
 * memory use and, over USB for typ 2, an IP. It then reads the shared constants through
 * read_constants, the nine weekly programs and the current mode, with typS choosing the link. Each
 * request is a byte frame, and each reply is polled for and checked by its first byte before its
 * fields are decoded. thAllReadStarted is raised while it runs and cleared before each Abort, and
 * the progress bar counts 30 steps.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Net.Sockets;
using System.Drawing.Printing;

using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.Text;

/// PODLAHA
namespace PT32USB {
    public partial class Form1 : Form {
	
	#region methods
		
		/// <summary>
		/// metoda z threadu, vycangi z COM kovlede ze naplni konstanty, zpracuje je a rozmisti je do prislucnych poli a promennych
		/// </summary>
		public void threadAllDataRead() {
			// When EEdata_read is set the method returns at once, without touching
			// thAllReadStarted or the progress bar.
			if(EEdata_read) return;


			// strMem gathers a hex log of the exchanges as "request  PT= reply" lines and is also
			// handed to each read_constants call.
			StringBuilder strMem = new StringBuilder();

			// Spins without sleeping until the write thread's flag clears, then until the Wi-Fi
			// configuration sending flag clears; thAllReadStarted is raised only after both are
			// false.
			do {
				
			} while(thAllWriteStarted); //ceka, dokud je rozpracovavany thread pro zapis
			do {
			} while(konstantyControl.wifiConfig.odesilam);

			thAllReadStarted = true;
			
			// typS 0 makes the shared reads below (read_constants, programs, mode) use myDevice,
			// and 1 makes them use connectStream. It is 0 only when pripojeno is set and
			// tcpConnect is not. With neither link set, both branches below are skipped and the
			// shared reads run with typS 1.
			int typS = (pripojeno && !tcpConnect) ? 0 : 1;
			
			#region progress bar - nastavi hodnoty max a value progress baru

			int zaloha_nacitani = 0;
			// The progress bar maximum is 27 steps plus 3 for the link, USB and network alike. It should
			// stay in step with the number of Increment calls below.
			int pocet_odesilanych_dat = 27;
			if(pripojeno) pocet_odesilanych_dat += 3;
			else pocet_odesilanych_dat += 3;

			// The progress bar belongs to the UI thread, so it is reset through Invoke.
			Invoke(new MethodInvoker(delegate() {
				nacitaniBar.Value = zaloha_nacitani;
				nacitaniBar.Maximum = pocet_odesilanych_dat;
				nacitaniBar.Visible = true;
			}));

			#endregion
			
			string usbL = "", lanL = "", memoryL = "";

			// A language code other than the four listed leaves the three labels empty.
			switch(konstanty.language) {
				case "cs":
					usbL = "Zařízení připojeno přes USB";
					lanL = "Zařízení připojeno přes LAN síť";
					memoryL = ", využitá paměť= ";
					break;
				case "en":
					usbL = "Device is connected via USB";
					lanL = "Device is connected via LAN";
					memoryL = ", usage memory= ";
					break;
				case "de":
					usbL = "Gerät über USB angeschlossen";
					lanL = "Gerät über LAN-Netzwerk angeschlossen";
					memoryL = ", genutzter Speicher= ";
					break;
				case "pl":
					usbL = "Urządzenie jest podłączone przez USB";
					lanL = "Podłączony poprzez sieć LAN";
					memoryL = ", wykorzystana pamięć= ";
					break;
			}
			if(pripojeno) { //USB komunikace

				uint count = 0;
				uint countR = 0;

				// Status request, with fifth byte 0x02. The same frame is sent over LAN and again
				// in the final mode read. Every frame ends with FD FE 0D 0A.
				byte[] outData = { 0x06, 0x00, 0x00, 0x00, 0x02, 0x00, 0x00, 0xFD, 0xFE, 0x0D, 0x0A };

				myDevice.Write(outData, outData.Length, ref count);
				
				Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));

				int counter = 0;
				uint BytesAvailable = 0;

				// Polls every 20 ms, up to 200 times (about 4 s), for the 11-byte reply. After
				// that whatever has arrived is read, so inData may be shorter or empty.
				do {
					counter++;
					Thread.Sleep(20);
					myDevice.GetRxBytesAvailable(ref BytesAvailable);

				} while((BytesAvailable < 11) && counter < 200);

				myDevice.GetRxBytesAvailable(ref countR);

				byte[] inData = new byte[countR];
				myDevice.Read(inData, countR, ref countR);


				foreach(byte b in outData)				
					strMem.Append(b.ToString("X") + " ");
								
				strMem.Append(" PT= ");
							
				foreach(Byte B in inData)
					strMem.Append(B.ToString("X") + " ");
							
				strMem.Append("\n");

				// A status reply starts with 0x05 and needs at least 8 bytes, since index 7 is
				// read.
				if(countR > 7 && inData[0] == 0x05) {
					
					double requiValue;

					// The actual temperature takes whole degrees from byte 1, tenths from the low
					// nibble of byte 3 and its sign from bit 0x80 of byte 5. With byte1 = 21 and
					// byte3 = 0x35 it is 21.5.
					double aktT = Convert.ToDouble(inData[1]);
					double tmp = Convert.ToDouble(inData[3] & 0x0F);
					tmp /= 10;
					aktT += tmp;

					if((inData[5] & 0x80) == 0x80)
						aktT *= -1;
										
					// The second value takes whole degrees from byte 2, tenths from the high
					// nibble of byte 3 and its sign from bit 0x40 of byte 5. With byte2 = 22 and
					// byte3 = 0x35 it is 22.3.
					requiValue = Convert.ToDouble(inData[2]);
					
					byte temp_b = Convert.ToByte(inData[3] & 0xF0);
					temp_b = (byte)(temp_b >> 4);
					tmp = Convert.ToDouble(temp_b);
					tmp /= 10;
					requiValue += tmp;
					// When bit 0x04 of byte 5 is clear, eeprom is switched off here and in
					// grafControl and the load and erase memory buttons are hidden. A set bit does
					// not turn them back on.
					if((inData[5] & 0x04) != 0x04) {
						eeprom = false;
						Invoke((MethodInvoker)delegate() { loadMemory.Visible = false; eraseMemory.Visible = false; grafControl.eeprom = false; });
					}

					if((inData[5] & 0x40) == 0x40)
						requiValue *= -1;

					// Bit 0x40 of byte 7 triggers an extra read_constants call (0x54, 0x4B). Its
					// byte sets konstanty.light, 1 for 0x4E and 2 otherwise, and drives the
					// heating icon; actionBox is hidden and then shown. A clear bit hides
					// actionBox.
					if((inData[7] & 0x40) == 0x40) {

						byte inBytel = read_constants(new StringBuilder(), typS, 0x54, 0x4B);
						
						Invoke(new MethodInvoker(delegate() {
							konstanty.light = inBytel == 0x4E ? 1 : 2;
							new HeatingIconUpdate { owner = formReference, inBytel = inBytel }.ShowAction();
							if(actionBox.Visible) actionBox.Visible = false;
							actionBox.Visible = true;
						}));
					}
					else if(actionBox.Visible) {
						Invoke(new MethodInvoker(delegate() { actionBox.Visible = false; }));
					}

					// A non-zero second value replaces the actual one, so the example above shows
					// 22.3 rather than 21.5.
					if(requiValue != 0.0d) aktT = requiValue;

					// Byte 6 counts half steps, so 45 becomes 22.5.
					double poz = Convert.ToDouble(inData[6]);
					poz /= 2;

					Invoke(new MethodInvoker(delegate() { new TemperatureLabelUpdate { owner = formReference, act = aktT, poz = poz }.ShowTemperatures(); }));
				}
				System.Threading.Thread.Sleep(100);
				//cteni casu
				outData = new byte[] { 0x07, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xFD, 0xFE, 0x0D, 0x0A };

				// The time-set frame carries the PC clock as year offset from 2000, month, day,
				// hour, minute and second; 2024 is sent as 24. The reply is only logged.
				DateTime dt = DateTime.Now;
				outData[1] = Convert.ToByte(dt.Year - 2000);
				outData[2] = Convert.ToByte(dt.Month);
				outData[3] = Convert.ToByte(dt.Day);
				outData[4] = Convert.ToByte(dt.Hour);
				outData[5] = Convert.ToByte(dt.Minute);
				outData[6] = Convert.ToByte(dt.Second);

				myDevice.Write(outData, outData.Length, ref count);
				
				Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));

				// This wait allows up to 20 polls, about 400 ms.
				counter = 0;
				BytesAvailable = 0;
				do {
					counter++;
					Thread.Sleep(20);
					myDevice.GetRxBytesAvailable(ref BytesAvailable);

				} while((BytesAvailable < 11) && counter < 20);

				myDevice.GetRxBytesAvailable(ref countR);

				inData = new byte[countR];
				myDevice.Read(inData, countR, ref countR);

				foreach(byte b in outData)				
					strMem.Append(b.ToString("X") + " ");
								
				strMem.Append(" PT= ");

				foreach(Byte B in inData)
					strMem.Append(B.ToString("X") + " ");
								
				strMem.Append("\n");

				Thread.Sleep(50);
				//jmeno
				outData = new byte[] { 0xFE, 0x04, 0x41, 0x44, 0x52, 0xFD, 0xFE, 0x0D, 0x0A };

				// Memory-usage request. Its reply holds the used count in bytes 4–6 and the
				// divisor in bytes 8–10.
				myDevice.Write(outData, outData.Length, ref count);

				Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));

				do {
					counter++;
					Thread.Sleep(20);
					myDevice.GetRxBytesAvailable(ref BytesAvailable);

				} while((BytesAvailable < 14) && counter < 200);

				myDevice.GetRxBytesAvailable(ref countR);

				inData = new byte[countR];
				myDevice.Read(inData, countR, ref countR);

				foreach(byte b in outData)				
					strMem.Append(b.ToString("X") + " ");
								
				strMem.Append(" PT= ");
							
				foreach(Byte B in inData)
					strMem.Append(B.ToString("X") + " ");
							
				strMem.Append("\n");
					
				double memUsage = 0;

				string connectL = usbL;

				// Needs the 0xFE header and at least 11 bytes, since index 10 is read.
				if(countR > 0 && inData[0] == 0xFE && countR > 10) {

					// Bytes 8–10 and 4–6 each form a 24-bit big-endian number, and the percentage
					// is 100·used/value. Used 0x000100 = 256 and value 0x001000 = 4096 give 6.25,
					// shown as "6.25%" after memoryL.
					int value = inData[8];
					value = value * 256 + inData[9];
					value = value * 256 + inData[10];

					int used = inData[4];
					used = used * 256 + inData[5];
					used = used * 256 + inData[6];

					memUsage = 100 * used;
					memUsage /= value;

					connectL += memoryL + memUsage.ToString("F2") + "%";

				}

				// For typ 2 an extra run of short command frames fetches text whose first
				// comma-separated part is shown after "IP: ". The reply to the first frame is read
				// and dropped, and a fixed 5 s pause follows.
				if(typ == 2) {
					outData = new byte[1]{ 0x54 };
					myDevice.Write(outData, outData.Length, ref count);

					counter = 0;
					do {
						counter++;
						Thread.Sleep(20);
						myDevice.GetRxBytesAvailable(ref countR);

					} while(countR < 7 && counter < 100);

					myDevice.GetRxBytesAvailable(ref countR);

					inData = new byte[countR];
					myDevice.Read(inData, countR, ref countR);

					Thread.Sleep(5000);

					// Up to 2000 polls (about 40 s) for the 4-byte reply header. Only 4 bytes are
					// read here, so any later bytes stay in the receive buffer for the next wait.
					outData = new byte[] { 0x43, 0x49, 0x01 };
					myDevice.Write(outData, outData.Length, ref count);

					counter = 0;
					do {
						counter++;
						Thread.Sleep(20);
						myDevice.GetRxBytesAvailable(ref countR);

					} while(countR < 4 && counter < 2000);

					myDevice.GetRxBytesAvailable(ref countR);

					inData = new byte[countR];
					myDevice.Read(inData, 4, ref countR);

					foreach(byte b in outData)				
						strMem.Append(b.ToString("X") + " ");

					strMem.Append(" PT= ");

					foreach(Byte B in inData)
						strMem.Append(B.ToString("X") + " ");

					strMem.Append("\n");

					// A header echoing 0x43 0x49 gives the length of the following text in byte 3.
					// The text is awaited for up to about 20 s, decoded with the system default
					// code page and split on commas, with empty parts dropped.
					if(countR == 4 && inData[0] == 0x43 && inData[1] == 0x49) {
						counter = 0;
						int lenM = inData[3];

						do {
							counter++;
							Thread.Sleep(20);
							myDevice.GetRxBytesAvailable(ref countR);

						} while(countR < lenM && counter < 1000);

						myDevice.GetRxBytesAvailable(ref countR);

						inData = new byte[countR];
						myDevice.Read(inData, countR, ref countR);

						// Text shorter than lenM is dropped, and the label then gets no IP part.
						if(countR >= lenM) {
							string value = Encoding.Default.GetString(inData);

							string[] casti = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
							if(casti.Length > 0) connectL += ", IP: " + casti[0];
						}
					}

					Thread.Sleep(100);
					// A last command whose reply, awaited for at least 2 bytes, is read and
					// dropped.
					outData = new byte[] { 0x43, 0x57, 0x03 };
					myDevice.Write(outData, outData.Length, ref count);

					counter = 0;
					do {
						counter++;
						Thread.Sleep(20);
						myDevice.GetRxBytesAvailable(ref countR);

					} while(countR < 2 && counter < 100);

					myDevice.GetRxBytesAvailable(ref countR);

					inData = new byte[countR];
					myDevice.Read(inData, countR, ref countR);
				}

				Invoke(new MethodInvoker(delegate() { new ConnectionLabelUpdate { owner = formReference, connectL = connectL }.ShowConnection(); ballonInfo1.ShowInfo(); })); //volani overovani hesla

				
			} //konec 1. usb casti cteni z monitoru
			else if(tcpConnect) { //lan komunikace

				int countR = 0;

				try {

					
					// Login frame: 0x10 followed by six bytes. The characters of
					// konstanty.com_pass overwrite the bytes from index 1 onward, and bytes past
					// the end of the password keep their initial values.
					byte[] outData = { 0x10, 0x65, 0x6C, 0x62, 0x6F, 0x63, 0x6B };

					for(int i = 0; i < konstanty.com_pass.Length; i++)
						outData[i + 1] = Convert.ToByte(konstanty.com_pass[i]);

					connectStream.Write(outData, 0, outData.Length);
					connectStream.Flush();

					Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
					// wait() sits between each write and the DataAvailable check. Only data
					// already present is read, at most 128 bytes in one Read.
					this.wait();

					byte[] inData = null;

					if(connectStream.DataAvailable) {
						countR = 128;
						inData = new byte[countR];
						connectStream.Read(inData, 0, countR);

						// The reply pattern 04 ?? 10 45 72 72 marks a rejected password. The
						// localized message is shown, zle_heslo is set and the thread is aborted.
						if(inData[0] == 0x04 && inData[2] == 0x10 && inData[3] == 0x45 && inData[4] == 0x72 && inData[5] == 0x72) {
							string badComPass = "";

							switch(konstanty.language) {
								case "cs":
									badComPass = "Špatné heslo komunikace.\nNastavte heslo v konstantách.";
									break;
								case "en":
									badComPass = "Bad communication password.\nSet password in constants.";
									break;
								case "de":
									badComPass = "Schlechte Kommunikation Passwort.\nStellen Sie das Kennwort in den Konstanten";
									break;
								case "pl":
									badComPass = "Słabe hasła komunikacji.\nUstaw hasło w stałych.";
									break;
							}

							MessageBox.Show(badComPass);
							zle_heslo = true;
							Invoke(new MethodInvoker(delegate() { nacitaniBar.Visible = false; }));
							thAllReadStarted = false;
							// If thAllRead is the thread running this code, its
							// ThreadAbortException passes through the empty catch below and is
							// raised again at the catch's end, so the return is not reached.
							thAllRead.Abort();
							return;
						}

						zle_heslo = false;
						Invoke(new MethodInvoker(delegate() { konstantyControl.enableSetPass(true); }));
						
					}
					else {
						// No reply to the login frame counts as a lost link: the disconnected
						// image is shown and the thread ends without reading any constants.
						Invoke(new MethodInvoker(delegate() { connectBox.Image = Properties.Resources.Disconnected; }));
						thAllReadStarted = false;
						thAllRead.Abort();
						return;
					}

					// When byte 6 equals 0x20, the LAN memory, status and time exchanges are
					// skipped, but the shared reads below still run.
					if(inData != null && inData[6] != 0x20) { //prihlaseni zarizeni je pozitivni, pokracuji ve cteni konstant

						
						System.Threading.Thread.Sleep(100);

						outData = new byte[] { 0xFE, 0x04, 0x41, 0x44, 0x52, 0xFD, 0xFE, 0x0D, 0x0A };
						connectStream.Write(outData, 0, outData.Length);
						connectStream.Flush();

						Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
						this.wait();

						// Memory usage is decoded as over USB, except that countR here is the
						// count the Read returned.
						string connectL = lanL;

						if(connectStream.DataAvailable) {
							countR = 128;
							inData = new byte[countR];
							countR = connectStream.Read(inData, 0, inData.Length);

							// countR is the count received.
							if(countR>0 && inData[0] == 0xFE && countR > 10) {

								int value = inData[8];
								value = value * 256 + inData[9];
								value = value * 256 + inData[10];

								int used = inData[4];
								used = used * 256 + inData[5];
								used = used * 256 + inData[6];

								double memUsage = 100 * used;
								memUsage /= value;

								connectL += memoryL + memUsage.ToString("F2") + "%";
							}

						}

						Invoke(new MethodInvoker(delegate() { new ConnectionLabelUpdate { owner = formReference, connectL = connectL }.ShowConnection(); ballonInfo1.ShowInfo(); }));

						System.Threading.Thread.Sleep(100);

						// Status request, decoded as in the USB branch. No progress step is
						// counted for it.
						outData = new byte[] { 0x06, 0x00, 0x00, 0x00, 0x02, 0x00, 0x00, 0xFD, 0xFE, 0x0D, 0x0A };
						connectStream.Write(outData, 0, outData.Length);
						connectStream.Flush();

						this.wait();

						if(connectStream.DataAvailable) {
							countR = 128;
							inData = new byte[countR];
							countR = connectStream.Read(inData, 0, countR);

							// Same decoding as the USB status reply: tenths in the nibbles of byte
							// 3, signs in byte 5, replacement by the second value when it is
							// non-zero, and byte 6 halved.
							if(countR > 7 && inData[0] == 0x05) {

								double requiValue;

								double aktT = Convert.ToDouble(inData[1]);
								double tmp = Convert.ToDouble(inData[3] & 0x0F);
								tmp /= 10;
								aktT += tmp;

								if((inData[5] & 0x80) == 0x80)
									aktT *= -1;

								requiValue = Convert.ToDouble(inData[2]);

								byte temp_b = Convert.ToByte(inData[3] & 0xF0);
								temp_b = (byte)(temp_b >> 4);
								tmp = Convert.ToDouble(temp_b);
								tmp /= 10;
								requiValue += tmp;
								if((inData[5] & 0x04) != 0x04) {
									eeprom = false;
									Invoke((MethodInvoker)delegate() { loadMemory.Visible = false; eraseMemory.Visible = false; grafControl.eeprom = false; });
								}

								if((inData[5] & 0x40) == 0x40)
									requiValue *= -1;

								if((inData[7] & 0x40) == 0x40) {

									byte inBytel = read_constants(new StringBuilder(), typS, 0x54, 0x4B);

									Invoke(new MethodInvoker(delegate() {
										konstanty.light = inBytel == 0x4E ? 1 : 2;
										new HeatingIconUpdate { owner = formReference, inBytel = inBytel }.ShowAction();
										if(actionBox.Visible) actionBox.Visible = false;
										actionBox.Visible = true;
									}));
								}
								else if(actionBox.Visible) {
									Invoke(new MethodInvoker(delegate() { actionBox.Visible = false; }));
								}

								if(requiValue != 0.0d) aktT = requiValue;

								double poz = Convert.ToDouble(inData[6]);
								poz /= 2;

								Invoke(new MethodInvoker(delegate() { new TemperatureLabelUpdate { owner = formReference, act = aktT, poz = poz }.ShowTemperatures(); }));
							}
						}

						System.Threading.Thread.Sleep(100);
						//cteni casu
						outData = new byte[] { 0x07, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xFD, 0xFE, 0x0D, 0x0A };

						// Time-set frame as over USB. Its reply is read and dropped.
						DateTime dt = DateTime.Now;
						outData[1] = Convert.ToByte(dt.Year - 2000);
						outData[2] = Convert.ToByte(dt.Month);
						outData[3] = Convert.ToByte(dt.Day);
						outData[4] = Convert.ToByte(dt.Hour);
						outData[5] = Convert.ToByte(dt.Minute);
						outData[6] = Convert.ToByte(dt.Second);

						connectStream.Write(outData, 0, outData.Length);
						connectStream.Flush();

						Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));
						this.wait();

						if(connectStream.DataAvailable) {
							countR = 128;
							inData = new byte[countR];
							connectStream.Read(inData, 0, inData.Length);
						}
					}
				}				

				catch(ThreadAbortException)
				{}
				catch (IOException ex) {
					// An IOException from the stream shows its message and ends the thread if
					// thAllRead is set; otherwise execution carries on to the shared reads.
					MessageBox.Show(ex.Message);
					if(thAllRead != null) {
						thAllReadStarted = false;
						thAllRead.Abort();
						return;
					}
				}
			} //konec 2.lan cast
			 
		    #region cteni

			
            // strMemL collects the names of constants whose read returned 0xFF, which these reads
            // treat as no value. On 0xFF the matching konstanty field keeps its previous value.
            StringBuilder strMemL = new StringBuilder();
            byte bt;
			
			// Each read_constants call takes a two-byte code and returns one byte over the link
			// typS chooses. This first read maps six codes to CONST1 values 0–5, and any other
			// byte gives 0.
			bt = read_constants(strMem, typS, 0x4A, 0x41);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));

			if(bt != 0xFF) {
				switch(bt) {
					case 0x43: konstanty.CONST1 = 0; break;
					case 0x50: konstanty.CONST1 = 1; break;
					case 0x41: konstanty.CONST1 = 2; break;
					case 0x4E: konstanty.CONST1 = 3; break;
					case 0x52: konstanty.CONST1 = 4; break;
					case 0x53: konstanty.CONST1 = 5; break;
					default: konstanty.CONST1 = 0; break;
				}
			}
			else strMemL.Append("Jazyk\n");
			
			// Minimum and maximum temperatures come in half degrees, so 41 gives 20.5.
			bt = read_constants(strMem, typS, 0x4D, 0x49);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				
				konstanty.CONST2 = Convert.ToDouble(bt);
				konstanty.CONST2 /= 2;
			}
			else strMemL.Append("Min T\n");

			bt = read_constants(strMem, typS, 0x4D, 0x58);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				
				konstanty.CONST3 = Convert.ToDouble(bt);
				konstanty.CONST3 /= 2;
			}
			else strMemL.Append("Max T\n");

			// minT and maxT are copied even when a read failed, in which case they take the
			// earlier konstanty values.
			rezimControl.minT = konstanty.CONST2;
			rezimControl.maxT = konstanty.CONST3;
			
			// Regulation kind: 0x48 gives 1, 0x50 gives 2 and 0x44 gives 3, and an unlisted byte
			// leaves CONST4 unchanged. The resulting value, not the success of this read, picks
			// the extra reads below; kind 3 has none.
			bt = read_constants(strMem, typS, 0x44, 0x52);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				switch(bt) {
					case 0x48: konstanty.CONST4 = 1; break;
					case 0x44: konstanty.CONST4 = 3; break;
					case 0x50: konstanty.CONST4 = 2; break;					
				}
			}
			else strMemL.Append("Druh reg.\n");
			// These conditional reads add no progress step, so the bar count does not depend on
			// the kind.
			if(konstanty.CONST4 == 1) {
				// Hysteresis is in tenths, so 5 gives 0.5.
				bt = read_constants(strMem, typS, 0x48, 0x53);
				if(bt != 0xFF) {
					
					konstanty.CONST5Hystereza = Convert.ToDouble(bt);
					konstanty.CONST5Hystereza /= 10;
				}
				else strMemL.Append("Hystereza\n");

				bt = read_constants(strMem, typS, 0x48, 0x4D);
				if(bt != 0xFF) {
					konstanty.CONSTDoba = Convert.ToInt32(bt);

				}
				else strMemL.Append("Min. doba hyst.\n");
			}
			else if(konstanty.CONST4 == 2) {
				// CONSTDoba is shared by kinds 1 and 2. The band width is also in tenths.
				bt = read_constants(strMem, typS, 0x50, 0x49);
				if(bt != 0xFF) {
					konstanty.CONST6Interval = Convert.ToInt32(bt);
				}
				else strMemL.Append("Interval pi\n");

				bt = read_constants(strMem, typS, 0x50, 0x4D);
				if(bt != 0xFF) {
					konstanty.CONSTDoba = Convert.ToInt32(bt);
				}
				else strMemL.Append("Min. pocet minut pi\n");

				bt = read_constants(strMem, typS, 0x50, 0x50);
				if(bt != 0xFF) {
					konstanty.CONST6Pasmo = Convert.ToDouble(bt);
					konstanty.CONST6Pasmo /= 10;
				}
				else strMemL.Append("Sirka pasma pi\n");
			}

			// This flag and the next two are true only for one exact byte: 0x01 for CONST7, 0x41
			// for CONST8 and CONST9.
			bt = read_constants(strMem, typS, 0x50, 0x5A);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				konstanty.CONST7 = bt == 0x01;
			}
			else strMemL.Append("Norm./Predc.\n");

			bt = read_constants(strMem, typS, 0x4C, 0x52);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				konstanty.CONST8 = bt == 0x41;
			}
			else strMemL.Append("Letni?\n");

			bt = read_constants(strMem, typS, 0x4C, 0x53);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				konstanty.CONST9 = bt == 0x41;
			}
			else strMemL.Append("Lichy?\n");

			// Same code and mapping as the konstanty.light read above: 0x4E gives 1 and any other
			// byte gives 2.
			bt = read_constants(strMem, typS, 0x54, 0x4B);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				konstanty.CONST10 = bt == 0x4E ? 1 : 2;
			}
			else strMemL.Append("Klima?\n");
			
			// The correction is stored as 0–254, since 0xFF means no value.
			bt = read_constants(strMem, typS, 0x4B, 0x54);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				konstanty.CONST11 = Convert.ToInt32(bt);
			}
			else strMemL.Append("Korekce teploty\n");

			// For typ 1 a count and two digit strings are read, one byte per position, with the
			// index as the second code byte (Byte.Parse(i.ToString()) is just i). Byte 0x21
			// becomes a space and other bytes become bt + 0x30, so 7 gives '7'. Positions that
			// return 0xFF are skipped, which makes the string shorter.
			if(typ == 1) {
				bt = read_constants(strMem, typS, 0x47, 0x4F);
				if(bt != 0xFF) {
					konstanty.CONST_TEL = Convert.ToInt32(bt);
				}
			

				string tel_cislo = "";

				for(int i = 0; i < 15; i++) {
					bt = read_constants(strMem, typS, 0x54, Byte.Parse(i.ToString()));
					if(bt != 0xFF) {
						tel_cislo += Convert.ToChar((bt == 0x21) ? 0x20 : bt + 0x30);
					}
				}

				konstanty.CONST_Cislo = tel_cislo;

				string pin_master = "";

				for(int i = 0; i < 4; i++) {
					bt = read_constants(strMem, typS, 0x50, Byte.Parse(i.ToString()));

					if(bt != 0xFF) {
						pin_master += Convert.ToChar((bt == 0x21) ? 0x20 : bt + 0x30);
					}
				}

				konstanty.CONST13 = pin_master;
			}

			// CONST16 is true only for 0x41. In that case bt still holds 0x41, and four PIN digits
			// are read as bt + 0x30, without the mapping of 0x21 to a space.
			bt = read_constants(strMem, typS, 0x4C, 0x4B);
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			if(bt != 0xFF) {
				konstanty.CONST16 = bt == 0x41;
			}
			else strMemL.Append("Zamek klaves\n");

			if(bt == 0x41) {
				string pinkod = "";

				for(int i = 0; i < 4; i++) {
					bt = read_constants(strMem, typS, 0x4C, Byte.Parse(i.ToString()));
					if(bt != 0xFF) {
						pinkod += Convert.ToChar(bt + 0x30);
					}
				}

				konstanty.CONST17 = pinkod;
			}

			// Builds the maintenance date as "d.M.yyyy". The day is used as is, the month is
			// stored zero-based so one is added, and the year is an offset from 2000. Day 5, month
			// 2 and year 24 give "5.3.2024".
			string datum_udrzby = "";

			bt = read_constants(strMem, typS, 0x52, 0x44);
			if(bt != 0xFF) {
				datum_udrzby += bt.ToString() + ".";
			}
			else strMemL.Append("Den udrzby\n");

			bt = read_constants(strMem, typS, 0x52, 0x4D);
			if(bt != 0xFF) {
				datum_udrzby += (bt + 1).ToString() + ".";
			}
			else strMemL.Append("Mesiac udrzby\n");

			bt = read_constants(strMem, typS, 0x52, 0x52);
			// The three date reads are counted together as these 3 steps.
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(3); }));
			if(bt != 0xFF) {
				int i = Convert.ToInt32(bt);
				i += 2000;
				datum_udrzby += i.ToString();
			}
			else strMemL.Append("Rok udrzby\n");


			DateTime dta = new DateTime();

			// The maintenance date is kept only if the "d.M.yyyy" text is a date, whatever the
			// culture. A missing part makes parsing fail and leaves CONST18 unchanged.
			if(DateTime.TryParseExact(datum_udrzby, "d.M.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dta)) {
				konstanty.CONST18 = datum_udrzby;
			}

			// Four bytes form head: 0x2d stays '-' and other bytes become bt + 0x30. A leading '-'
			// sets A_CONST19 false and leaves CONST19 unchanged. An empty head, where every read
			// returned 0xFF, changes neither.
			string head = "";

			for(int i = 0; i < 4; i++) {
				bt = read_constants(strMem, typS, 0x48, Byte.Parse(i.ToString()));
				if(bt != 0xFF) {
					head += Convert.ToChar( (bt != 0x2d) ? (bt + 0x30) : 0x2d);
				}
			}

			if(head.Length > 0) {
				if(head[0] != '-') {
					konstanty.A_CONST19 = true;
					konstanty.CONST19 = head;
				}
				else {
					konstanty.A_CONST19 = false;
				}
			}

			// Four steps cover the head reads, bringing the constant reads to 17 of the 30 steps.
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(4); }));

			// Only over USB with typ 2: three groups of four bytes fill adresa, maska and brana by
			// index, and a 0xFF leaves that octet unchanged.
			if(pripojeno && typ == 2) {
				for(int i = 0; i < 4; i++) {
					bt = read_constants(strMem, typS, 0x49, Byte.Parse(i.ToString()));
					if(bt != 0xFF) {
						konstanty.adresa[i] = bt;
					}
				}

				for(int i = 0; i < 4; i++) {
					bt = read_constants(strMem, typS, 0x4D, Byte.Parse(i.ToString()));
					if(bt != 0xFF) {
						konstanty.maska[i] = bt;
					}
				}

				for(int i = 0; i < 4; i++) {
					bt = read_constants(strMem, typS, 0x42, Byte.Parse(i.ToString()));
					if(bt != 0xFF) {
						konstanty.brana[i] = bt;
					}
				}

				System.Threading.Thread.Sleep(100);
			}

			// Drains leftover bytes from the stream before the program reads. If connectStream is
			// a NetworkStream, Length throws NotSupportedException, so the catch does the draining
			// with one read of up to 128 bytes; any error there is ignored.
			if(connectStream != null && connectStream.DataAvailable) {
				try {
					int len = (int)connectStream.Length;
					byte[] data = new byte[len];
					connectStream.Read(data, 0, len);
				}
				catch {
					try {
						int countR = 128;
						byte[] inData = new byte[countR];
						connectStream.Read(inData, 0, countR);
					}
					catch { }
				}
			}

			// pocet_chyb counts failed tries for the current program. It is reset only after a
			// reply whose header matches, or on the fifth failure.
			int pocet_chyb = 0;
			for(int ii = 0; ii < 9; ii++) { //nacitani 9 programu, kazdy zvlast

				try {
					Thread.Sleep(300);

					uint countO = 0;
					uint countR = 0;


					// Program request: fifth byte 0x03 and sixth byte the program number 1–9. The
					// reply is 91 bytes long.
					byte[] outData = { 0x06, 0x00, 0x00, 0x00, 0x03, 0x00, 0x00, 0xFD, 0xFE, 0x0D, 0x0A };

					outData[5] = Convert.ToByte(ii + 1);

					byte[] inData = null;

					if(typS == 0) {
						myDevice.Write(outData, outData.Length, ref countO); // 91 lentgh

						int counter = 0;
						uint BytesAvailable = 0;

						// Over USB this waits up to 100 polls (about 2 s) for all 91 bytes.
						do {
							counter++;
							Thread.Sleep(20);
							myDevice.GetRxBytesAvailable(ref BytesAvailable);

						} while((BytesAvailable < 91) && counter < 100);

						myDevice.GetRxBytesAvailable(ref countR);

						inData = new byte[countR];
						myDevice.Read(inData, countR, ref countR);
					}
					else {
						connectStream.Write(outData, 0, outData.Length);
						connectStream.Flush();

						this.wait();
						
						// With no data after wait(), inData stays null, which counts as a failed
						// try below.
						if(connectStream.DataAvailable) {
							countR = 91;
							inData = new byte[countR];
							// The reply is read until all 91 bytes are there or the stream ends.
							for(int k = 0, n = 1; k < 91 && n > 0; k += n)
								n = connectStream.Read(inData, k, 91 - k);
						}
					}

					if(inData != null) {
						// A reply shorter than 91 bytes, or no reply at all, throws into the catch
						// and counts as a failure.
						if(inData.Length >= 91) {
							// This throws when any of the four trailer bytes differs from the
							// expected 0xFD 0xFE 0x0D 0x0A.
							if(inData[90] != 0x0A || inData[89] != 0x0D || inData[88] != 0xFE || inData[87] != 0xFD) {
								throw new Exception();
							}

							// The header must be 0x05, the requested program number and 35. With a
							// valid trailer but a different header, nothing is stored and no
							// failure is counted, yet the loop still moves on.
							if(inData[0] == 0x05 && inData[1] == Convert.ToByte(ii + 1) && inData[2] == 35) {
								// Seven days of six slots, two bytes each: a time byte passed
								// through inData_to_time, then a temperature byte. Day d starts at
								// 3 + 12·d, so Monday is bytes 3–14, Tuesday 15–26 and Sunday
								// 75–86, just before the trailer at 87.
								for(int jj = 0; jj < 6; jj++) {
									programy[ii].pondeliC[jj] = inData_to_time(inData[3 + jj * 2]);
									programy[ii].pondeliT[jj] = inData[4 + jj * 2];
								}

								for(int jj = 0; jj < 6; jj++) {
									programy[ii].uteriC[jj] = inData_to_time(inData[15 + jj * 2]);
									programy[ii].uteriT[jj] = inData[16 + jj * 2];
								}

								for(int jj = 0; jj < 6; jj++) {
									programy[ii].stredaC[jj] = inData_to_time(inData[27 + jj * 2]);
									programy[ii].stredaT[jj] = inData[28 + jj * 2];
								}

								for(int jj = 0; jj < 6; jj++) {
									programy[ii].ctvrtekC[jj] = inData_to_time(inData[39 + jj * 2]);
									programy[ii].ctvrtekT[jj] = inData[40 + jj * 2];
								}

								for(int jj = 0; jj < 6; jj++) {
									programy[ii].patekC[jj] = inData_to_time(inData[51 + jj * 2]);
									programy[ii].patekT[jj] = inData[52 + jj * 2];
								}

								for(int jj = 0; jj < 6; jj++) {
									programy[ii].sobotaC[jj] = inData_to_time(inData[63 + jj * 2]);
									programy[ii].sobotaT[jj] = inData[64 + jj * 2];
								}

								for(int jj = 0; jj < 6; jj++) {
									programy[ii].nedeleC[jj] = inData_to_time(inData[75 + jj * 2]);
									programy[ii].nedeleT[jj] = inData[76 + jj * 2];
								}

								pocet_chyb = 0;
							}
						}
						else {
							throw new Exception();
						}
					}
					else {
						throw new Exception();
					}
					Thread.Sleep(100);
				}
				catch {
					// A failure retries the same program through ii--. On the fifth failure in a
					// row the counter resets and the loop moves on, leaving that program's data
					// unchanged and skipping its progress step. If program 3 fails five times,
					// tries 1–4 repeat ii = 2 and the fifth goes on to ii = 3.
					pocet_chyb++;
					if(pocet_chyb == 5) {
						pocet_chyb = 0;
						continue;
					}
					
					ii--;
					continue;
				}

				// One step per program whose reply was accepted, up to 9.
				Invoke(new MethodInvoker(delegate() { nacitaniBar.Increment(1); }));
			}
			Thread.Sleep(100);
			try {
				// The final status request sets the mode. Over USB it waits only about 400 ms for
				// 8 bytes.
				byte[] outData = { 0x06, 0x00, 0x00, 0x00, 0x02, 0x00, 0x00, 0xFD, 0xFE, 0x0D, 0x0A };

				byte[] inData = null;

				uint countO = 0;
				uint countR = 0;

				if(typS == 0) {

					myDevice.Write(outData, outData.Length, ref countO);

					int counter = 0;
					uint BytesAvailable = 0;

					do {
						counter++;
						Thread.Sleep(20);
						myDevice.GetRxBytesAvailable(ref BytesAvailable);

					} while((BytesAvailable < 8) && counter < 20);

					myDevice.GetRxBytesAvailable(ref countR);
					inData = new byte[countR];
					myDevice.Read(inData, countR, ref countR);


					foreach(byte b in outData)				
						strMem.Append(b.ToString("X") + " ");
								
					strMem.Append(" PT= ");
							
					foreach(Byte B in inData)
						strMem.Append(B.ToString("X") + " ");
							
					strMem.Append("\n");
				}
				else {
					connectStream.Write(outData, 0, outData.Length);
					connectStream.Flush();

					this.wait();

					if(connectStream.DataAvailable) {
						countR = 128;
						inData = new byte[countR];
						connectStream.Read(inData, 0, (int)countR);
					}
				}
				Invoke(new MethodInvoker(delegate () { nacitaniBar.Increment(1); }));

				// Byte 4 is the program number. Bit 0x04 of byte 7 gives mode 2 and leaves
				// dovolena as it was. Otherwise bit 0x01 of byte 5 chooses mode 0 (ateplota) or
				// mode 1 (mteplota), taken from byte 6 in half degrees, and bit 0x02 sets
				// dovolena.
				if(inData != null && inData.Length >= 8 && inData[0] == 0x05) {
					rezimy.program = inData[4];

					if((inData[7] & 0x04) == 0x04) {
						rezimy.rezim = 2;
					}
					else {
						if((inData[5] & 0x01) == 0x01) {
							rezimy.rezim = 0;
							rezimy.ateplota = inData[6];
							rezimy.ateplota /= 2;
						}
						else {
							rezimy.rezim = 1;
							rezimy.mteplota = inData[6];
							rezimy.mteplota /= 2;
						}

						rezimy.dovolena = (inData[5] & 0x02) == 0x02;
					}
				}

				// When dovolena is set, the status frame is reused with fifth byte 0x05 and
				// seventh byte 0x07 to read dteplota and the return time.
				if(rezimy.dovolena) {
					System.Threading.Thread.Sleep(100);

					outData[4] = 0x05;
					outData[6] = 0x07;
					inData = null;

					if(typS == 0) {
						myDevice.Write(outData, outData.Length, ref countO);

						int counter = 0;
						uint BytesAvailable = 0;

						do {
							counter++;
							Thread.Sleep(20);
							myDevice.GetRxBytesAvailable(ref BytesAvailable);

						} while((BytesAvailable < 7) && counter < 20);

						myDevice.GetRxBytesAvailable(ref countR);

						inData = new byte[countR];
						myDevice.Read(inData, countR, ref countR);

						foreach(byte b in outData)				
							strMem.Append(b.ToString("X") + " ");
								
						strMem.Append(" PT= ");
							
						foreach(Byte B in inData)
							strMem.Append(B.ToString("X") + " ");
							
						strMem.Append("\n");
					}
					else {
						connectStream.Write(outData, 0, outData.Length);
						connectStream.Flush();

						this.wait();

						if(connectStream.DataAvailable) {
							countR = 128;
							inData = new byte[countR];
							connectStream.Read(inData, 0, (int)countR);
						}
					}

					// dteplota is byte 6 in half degrees.
					if(inData != null && inData.Length >= 7 && inData[0] == 0x05) {
						rezimy.dteplota = Convert.ToDouble(inData[6]);
						rezimy.dteplota /= 2;

						// The year is an offset from 2000 and the month is zero-based. The return
						// time is built as "d.m.y h:m:00" and kept only if it is a valid time.
						int year = Convert.ToInt32(inData[1]);
						year += 2000;
						int month = Convert.ToInt32(inData[2]);
						month++;
						int day = Convert.ToInt32(inData[3]);
						int hour = Convert.ToInt32(inData[4]);
						int minute = Convert.ToInt32(inData[5]);

						// Bytes 24, 2, 10, 18 and 30 give "10.3.2024 18:30:00", so hodina becomes
						// 18 and minuta 30 / 10 = 3. A date that cannot exist leaves navrat,
						// hodina and minuta unchanged.
						string datumak = day + "." + month + "." + year + " " + hour + ":" + minute + ":00";

						DateTime dataku = new DateTime();
						if(DateTime.TryParseExact(datumak, "d.M.yyyy H:m:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataku)) {
							rezimy.navrat = dataku;
							rezimy.hodina = Convert.ToByte(hour);
							rezimy.minuta = Convert.ToByte(minute / 10);
						}
					}
				}

				// These flags are set only if nothing above threw, because the catch shows the
				// error and leaves all_loaded unset.
				rezimControl.zmena = true;
				programyControl.zmena = true;
				programyControl.ButtonsRedraw();
				konstantyControl.zmena = true;
				all_loaded = true;
			}
			catch(Exception ex) {
				// Any exception in the mode read lands here, not only I/O errors. The progress bar
				// is still hidden and the thread ended below.
				MessageBox.Show(ex.Message);
			}
			#endregion

			// Reached after the mode read whether or not it threw. thAllReadStarted is cleared
			// before the Abort, as on the early exits.
			Invoke(new MethodInvoker(delegate() { nacitaniBar.Visible = false; }));
			thAllReadStarted = false;
			thAllRead.Abort();

		}
		#endregion methods
	}
}
