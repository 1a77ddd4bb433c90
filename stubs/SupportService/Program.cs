// STAND-IN for the support web service that Form1.PostReport posts to; the real one cannot be
// reached from here. It listens on a loopback address, parses each multipart/form-data post that
// Form1.PostFile writes, saves every form field (as a file named after the field) and the uploaded
// file (under its file name) into a folder, and answers {"Success":true} when a file and a
// non-empty email field arrived, {"Success":false} otherwise.
//
// usage: mono SupportService.exe 127.0.0.1:PORT FOLDER
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace SupportService
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: SupportService.exe 127.0.0.1:PORT FOLDER");
				return 2;
			}
			Directory.CreateDirectory(args[1]);

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://" + args[0] + "/");
			listener.Start();
			Console.WriteLine("listening on http://" + args[0] + "/, saving into " + args[1]);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				bool success;
				try
				{
					success = Save(context.Request, args[1]);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
					success = false;
				}
				byte[] answer = Encoding.ASCII.GetBytes(success ? "{\"Success\":true}" : "{\"Success\":false}");
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
				Console.WriteLine("answered " + Encoding.ASCII.GetString(answer));
			}
		}

		/// <summary>
		/// Saves the parts of one post into the folder; true when a file and an e-mail arrived.
		/// </summary>
		static bool Save(HttpListenerRequest request, string folder)
		{
			Match boundary = Regex.Match(request.ContentType ?? string.Empty, "boundary=\"?([^\";]+)");
			if (!boundary.Success)
				return false;

			MemoryStream body = new MemoryStream();
			request.InputStream.CopyTo(body);

			bool hasFile = false;
			string email = null;
			foreach (KeyValuePair<string, byte[]> part in Parts(body.ToArray(), boundary.Groups[1].Value))
			{
				Match name = Regex.Match(part.Key, "name=\"([^\"]*)\"");
				Match fileName = Regex.Match(part.Key, "filename=\"([^\"]*)\"");
				if (!name.Success)
					continue;
				string target = fileName.Success ? Path.GetFileName(fileName.Groups[1].Value) : Path.GetFileName(name.Groups[1].Value);
				File.WriteAllBytes(Path.Combine(folder, target), part.Value);
				Console.WriteLine("saved " + target + " (" + part.Value.Length + " bytes)");
				if (fileName.Success)
					hasFile = true;
				else if (name.Groups[1].Value == "email")
					email = Encoding.UTF8.GetString(part.Value);
			}
			return hasFile && !string.IsNullOrEmpty(email);
		}

		/// <summary>
		/// Splits a multipart body into its parts: each part's header text and its content.
		/// </summary>
		static IEnumerable<KeyValuePair<string, byte[]>> Parts(byte[] body, string boundary)
		{
			byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
			byte[] headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
			int start = IndexOf(body, delimiter, 0);
			while (start >= 0)
			{
				int partStart = start + delimiter.Length;
				// "--" after the delimiter closes the body
				if (partStart + 2 <= body.Length && body[partStart] == '-' && body[partStart + 1] == '-')
					yield break;
				int next = IndexOf(body, delimiter, partStart);
				int headersEnd = IndexOf(body, headerEnd, partStart);
				if (next < 0 || headersEnd < 0 || headersEnd > next)
					yield break;
				// the content ends before the CRLF that precedes the next delimiter
				int contentStart = headersEnd + headerEnd.Length;
				int contentEnd = next >= 2 && body[next - 2] == '\r' && body[next - 1] == '\n' ? next - 2 : next;
				byte[] content = new byte[Math.Max(0, contentEnd - contentStart)];
				Array.Copy(body, contentStart, content, 0, content.Length);
				yield return new KeyValuePair<string, byte[]>(Encoding.UTF8.GetString(body, partStart, headersEnd - partStart), content);
				start = next;
			}
		}

		static int IndexOf(byte[] haystack, byte[] needle, int from)
		{
			for (int i = from; i <= haystack.Length - needle.Length; i++)
			{
				int j = 0;
				while (j < needle.Length && haystack[i + j] == needle[j])
					j++;
				if (j == needle.Length)
					return i;
			}
			return -1;
		}
	}
}
