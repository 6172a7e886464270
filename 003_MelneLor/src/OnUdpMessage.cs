/*
 * Handler for one UDP message: it gets the message's UdpMessageType and a BinaryReader to read the
 * message body from.
 */
using System.IO;

public delegate void OnUdpMessage(FightLibrary.UdpMessageType t, BinaryReader reader);
