using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// O host do exemplo: monta a fase, roda os frames e faz o que cada linha da entrada padrão diz:
/// wait S, press/hold/release NOME[+NOME], click TEXTO, click X Y, screen, reply, calls, gamecenter,
/// where, quit. `dotnet run --project example -- plataformas` roda a fase de teste de plataforma;
/// `android`, `ouya` ou `iphone` rodam como essa build.
/// </summary>
static class Program
{
	static void Main(string[] args){
		bool plataformas = Array.IndexOf(args, "plataformas") >= 0;
		Host.Reset();
		Host.PrefsFile = "jogo.prefs";		// O progresso fica de uma execução para a outra
		// A build: a plataforma e a loja valem antes de a fase ser montada
		foreach (string a in args) switch (a){
			case "android": Host.Platform = RuntimePlatform.Android; GameInfo.tipoAndroid = TipoAndroid.GOOGLE_PLAY; break;
			case "ouya": Host.Platform = RuntimePlatform.Android; GameInfo.tipoAndroid = TipoAndroid.OUYA; break;
			case "iphone": Host.Platform = RuntimePlatform.IPhonePlayer; break;
		}
		Host.LoadLevel(plataformas ? CenaPlataformas.Registrar() : Cena.Registrar());
		// O primeiro frame roda com a primeira linha que roda frames: as linhas gamecenter vêm antes

		string linha;
		while (!Host.Quit && (linha = Console.ReadLine()) != null){
			string[] p = linha.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string arg = p.Length > 1 ? p[1].Trim() : "";
			switch (p.Length > 0 ? p[0] : ""){
				case "": break;
				case "wait": Host.Seconds(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				// Cada entrada vale no frame seguinte, que roda já; "A+B" no mesmo frame
				case "press": Botoes(arg, Host.Press); Host.Frame(); break;
				case "hold": Botoes(arg, Host.Hold); Host.Frame(); break;
				case "release": Botoes(arg, Host.Release); Host.Frame(); break;
				case "click": Clicar(arg); Host.Frame(); break;
				case "screen": Tela(); break;
				case "reply": Responder(arg); break;
				case "calls": Chamadas(); break;
				case "gamecenter": GameCenter(arg); break;
				case "where": Onde(arg); break;
				case "quit": return;
				default: Console.WriteLine("? " + linha); break;
			}
		}
	}

	static void Botoes(string arg, Action<string> acao){
		foreach (string b in arg.Split('+')) acao(b.Trim());
	}

	// "reply OBJETO MENSAGEM [TEXTO]": a resposta de um plugin, como ele a manda (\n no texto é uma
	// quebra de linha). A loja não: quem responde a ela é o substituto da cobrança, sempre não pago
	static void Responder(string arg){
		string[] r = arg.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		GameObject alvo = r.Length > 1 ? GameObject.Find(r[0]) : null;
		if (r.Length < 2) Console.WriteLine("? reply OBJETO MENSAGEM [TEXTO]");
		else if (alvo == null) Console.WriteLine("nenhum objeto \"" + r[0] + "\"");
		else if (alvo.GetComponent(typeof(MenuLoja)) != null) Console.WriteLine("recusado: a loja só recebe a resposta da cobrança, que é não pago");
		else { alvo.SendMessage(r[1], r.Length > 2 ? r[2].Replace("\\n", "\n") : ""); Host.Frame(); }
	}

	// As chamadas aos plugins e as URLs abertas desde o último "calls", e a conta do Game Center
	static void Chamadas(){
		foreach (AndroidCall c in Host.AndroidCalls)
			Console.WriteLine(c.Class + " " + c.Method + "(" + string.Join(", ", c.Args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture).Replace("\n", "\\n"))) + ")");
		foreach (string u in Host.OpenedUrls) Console.WriteLine("url " + u);
		foreach (KeyValuePair<string, long> s in Host.GameCenterScores) Console.WriteLine("gamecenter " + s.Key + " " + s.Value);
		Social.LoadAchievements(l => { foreach (var c in l) Console.WriteLine("gamecenter " + c.id); });
		Console.WriteLine("--");
		Host.AndroidCalls.Clear();
		Host.OpenedUrls.Clear();
	}

	// "gamecenter PLACAR PONTOS" ou "gamecenter CONQUISTA": a conta de quem já jogou
	static void GameCenter(string arg){
		string[] partes = arg.Split(' ');
		long pontos;
		if (partes.Length == 2 && long.TryParse(partes[1], out pontos)) Social.ReportScore(pontos, partes[0], r => {});
		else Social.ReportProgress(arg, 100, r => {});
	}

	// "where NOME": onde está o objeto da cena com esse nome
	static void Onde(string nome){
		GameObject g = GameObject.Find(nome);
		if (g == null){ Console.WriteLine("nenhum objeto \"" + nome + "\""); return; }
		Vector3 p = g.transform.position;
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00},{2:0.00},{3:0.00}", nome, p.x, p.y, p.z));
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
			string conteudo = !string.IsNullOrEmpty(d.Text) ? "\"" + d.Text + "\"" : d.Image != null ? "[" + d.Image.name + "]" : d.Style;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1}{2} {3:0},{4:0} {5:0}x{6:0}",
				d.Kind, conteudo, d.Name != null ? " #" + d.Name : "", d.Rect.x, d.Rect.y, d.Rect.width, d.Rect.height));
		}
		Console.WriteLine("--");
	}
}
