using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// O host do exemplo: monta a fase, roda os frames e faz o que cada linha da entrada padrão diz:
/// wait S, press/hold/release NOME, click TEXTO, click X Y, screen, quit.
/// `dotnet run --project example -- plataformas` roda a fase de teste de plataforma.
/// </summary>
static class Program
{
	static void Main(string[] args){
		bool plataformas = args.Length > 0 && args[0] == "plataformas";
		Host.Reset();
		Host.PrefsFile = "jogo.prefs";		// O progresso fica de uma execução para a outra
		Host.LoadLevel(plataformas ? CenaPlataformas.Registrar() : Cena.Registrar());
		Host.Frame();

		string linha;
		while (!Host.Quit && (linha = Console.ReadLine()) != null){
			string[] p = linha.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string arg = p.Length > 1 ? p[1].Trim() : "";
			switch (p.Length > 0 ? p[0] : ""){
				case "": break;
				case "wait": Host.Seconds(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				// Cada entrada vale no frame seguinte, que roda já
				case "press": Host.Press(arg); Host.Frame(); break;
				case "hold": Host.Hold(arg); Host.Frame(); break;
				case "release": Host.Release(arg); Host.Frame(); break;
				case "click": Clicar(arg); Host.Frame(); break;
				case "screen": Tela(); break;
				case "quit": return;
				default: Console.WriteLine("? " + linha); break;
			}
		}
	}

	// "click X Y" clica no ponto; "click TEXTO" no centro do último controle com esse texto ou nome
	// (ou, sem nenhum, com esse estilo: "click botaoLoja")
	static void Clicar(string arg){
		string[] xy = arg.Split(' ');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) Host.Click(x, y);
		else if (!Host.ClickControl(arg)){
			GUIDraw d = Host.Drawn.FindLast(g => g.Style == arg);
			if (d != null) Host.Click(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
			else Console.WriteLine("nada desenhado com \"" + arg + "\"");
		}
	}

	// O que a última passada do OnGUI desenhou: tipo, texto (ou imagem, ou estilo), #nome, x,y largura x altura
	static void Tela(){
		foreach (GUIDraw d in Host.Drawn){
			string o = !string.IsNullOrEmpty(d.Text) ? "\"" + d.Text + "\"" : d.Image != null ? "[" + d.Image.name + "]" : d.Style;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2} {3:0},{4:0} {5:0}x{6:0}",
				d.Kind, o, d.Name != null ? " #" + d.Name : "", d.Rect.x, d.Rect.y, d.Rect.width, d.Rect.height));
		}
		Console.WriteLine("--");
	}
}
