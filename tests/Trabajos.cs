/*
 * xUnit tests that play the game through the host one frame at a time: each builds a scene with
 * Anfitrion.Construir, feeds input lines to Anfitrion.Cuadro and checks the returned state line or
 * scene name. Some also read or set script fields between frames. Cuadros repeats a line for
 * several frames, and Girar waits for a walker to turn at an edge.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class: the stand-in's state is static, so the tests run one at a time.
public class Trabajos
{
    /// <summary>
    /// The Player is looked up afresh on each use; it exists only in the play scene.
    /// </summary>
    static controldor Control => GameObject.Find("Player").GetComponent<controldor>();

    static string Cuadros(string linea, int veces)
    {
        // Runs veces frames in total and returns the last state; a veces of 1 or less gives
        // exactly one frame.
        for (int i = 1; i < veces; i++)
        {
            Anfitrion.Cuadro(linea);
        }
        return Anfitrion.Cuadro(linea);
    }

    [Fact]
    public void EspacioOClicEmpiezaElJuego()
    {
        // The title is rebuilt for each key, so the key counts as newly pressed on the first
        // frame.
        foreach (var tecla in new[] { "space", "mouse0" })
        {
            Anfitrion.Construir("Mine");
            Assert.Equal("pv", Anfitrion.Cuadro(tecla));
        }
    }

    [Fact]
    public void CaminaConDYAYParaAlSoltar()
    {
        Anfitrion.Construir("pv");
        // The state line carries x, y, z and facing, so one Contains checks position and direction
        // together.
        Assert.Contains("jugador 2.5 0 0 derecha", Cuadros("d", 2));
        Assert.Contains("jugador 5 0 0 derecha", Cuadros("", 3));
        Assert.Contains("jugador 2.5 0 0 izquierda", Cuadros("a", 2));
    }

    [Fact]
    public void CamaraSigueAlJugador()
    {
        Anfitrion.Construir("pv");
        Assert.Contains("jugador 5 0 0 derecha | camara 5 0 -10 |", Cuadros("d", 3));
    }

    [Fact]
    public void FotosSeCuentanYMuestranSusCuadros()
    {
        Anfitrion.Construir("pv");
        var cuadros = new[] { "CuadroC", "CuadroU", "CuadroD", "CuadroT" };
        for (int fotos = 1; fotos <= 4; fotos++)
        {
            // Each frame touches "foto" twice, yet the count is expected to rise by one.
            // cuadros[..fotos] lists the frames that should now be shown, e.g. "CuadroC,CuadroU"
            // for 2.
            Assert.Contains($"CFotos {fotos} {string.Join(",", cuadros[..fotos])} |", Anfitrion.Cuadro("foto foto"));
        }
        Assert.Null(GameObject.Find("foto"));
    }

    [Fact]
    public void ViejitoEncontradoOcultaAbueDesde14HaciaAbajo()
    {
        Anfitrion.Construir("pv");
        var lokit = GameObject.Find("viejito").GetComponent<lokit>();
        // One contact should drop AbueNum from 14 to 13 and hide only Abue14, leaving 14 of the 15
        // active.
        Assert.Contains("AbueNum 13 Abue 14 ", Anfitrion.Cuadro("viejito"));
        Assert.True(lokit.dilog.activeSelf && !lokit.pdre.activeSelf && !Control.Abue[14].activeSelf && Control.Abue[13].activeSelf);
    }

    [Fact]
    public void ViejitosPaseanYVuelvenEnAmbosBordes()
    {
        Anfitrion.Construir("pv");
        Anfitrion.Cuadro("");
        var lokit = GameObject.Find("viejito").GetComponent<lokit>();
        lokit.vel = 2f;
        Girar(lokit, lokit.br1, lokit.izk);
        Girar(lokit, lokit.br11, lokit.deri);
        // The walker is put 2 units beyond the right edge; within 5 frames it must be back on its
        // inner side.
        lokit.transform.position = new Vector3(lokit.br1.transform.position.x + 2, 0, 0);
        Cuadros("", 5);
        Assert.True(lokit.transform.position.x < lokit.br1.transform.position.x);
        var velocidades = new HashSet<float>();
        // Each contact removes the current viejito, and the next one found has its speed recorded.
        // The speeds must lie within 0 to 2 and not all be equal.
        while (Control.AbueNum > 1)
        {
            Anfitrion.Cuadro("viejito");
            velocidades.Add(Math.Abs(GameObject.Find("viejito").GetComponent<lokit>().vel));
        }
        Assert.All(velocidades, v => Assert.InRange(v, 0f, 2f));
        Assert.True(velocidades.Count > 1);
    }

    static void Girar(lokit lokit, GameObject borde, GameObject sprite)
    {
        var antes = lokit.vel;
        // Waits at most 20 frames for vel to change, and expects the change to be a sign flip
        // within 1 unit of the edge.
        for (int i = 0; i < 20 && lokit.vel == antes; i++)
        {
            Anfitrion.Cuadro("");
        }
        Assert.Equal(-antes, lokit.vel);
        Assert.True(Math.Abs(lokit.transform.position.x - borde.transform.position.x) < 1);
        // One more frame lets the turn show: the given side sprite is active and resp is hidden.
        Anfitrion.Cuadro("");
        Assert.True(sprite.activeSelf && !lokit.resp.activeSelf);
    }

    [Fact]
    public void DialogoSeVaA5Segundos()
    {
        Anfitrion.Construir("pv");
        Assert.EndsWith("dialogo si", Cuadros("viejito", 1));
        // With 10 frames to 5 seconds, the contact frame plus 8 more show the dialogue, and the
        // 10th frame hides it.
        Assert.EndsWith("dialogo si", Cuadros("", (int)(5 / Anfitrion.Duracion) - 2));
        Assert.EndsWith("dialogo no", Anfitrion.Cuadro(""));
    }

    [Fact]
    public void EscaleraSubeConWYBajaConSSoloSiLaTocaElJugador()
    {
        Anfitrion.Construir("pv");
        Anfitrion.Cuadro("w");
        // A contact from a foto rather than the Player must leave the ladder as it was.
        GameObject.Find("escalera").SendMessage("OnTriggerStay2D", GameObject.Find("foto").GetComponent<Collider2D>());
        Assert.Contains("escalera EArA,EAbS |", Anfitrion.Cuadro("w"));
        Assert.Contains("escalera EArS,EAbA |", Anfitrion.Cuadro("w escalera"));
        // Releasing w for a frame before pressing s on the ladder.
        Anfitrion.Cuadro("");
        Assert.Contains("escalera EArA,EAbS |", Anfitrion.Cuadro("s escalera"));
    }

    [Theory]
    [InlineData("foto", 4, "viejito", 14)]
    [InlineData("viejito", 14, "foto", 4)]
    public void FinSoloConCuatroFotosYAbueNumCero(string primero, int primeros, string ultimo, int ultimos)
    {
        Anfitrion.Construir("pv");
        Cuadros(primero, primeros);
        // Both orders: one contact short of the last needed, the play scene still runs, and the
        // final contact loads Fin.
        Assert.StartsWith("pv |", Cuadros(ultimo, ultimos - 1));
        Assert.Equal("Fin", Anfitrion.Cuadro(ultimo));
    }

    [Fact]
    public void SoltarPVuelveAlTitulo()
    {
        foreach (var escena in new[] { "Fin", "pv" })
        {
            Anfitrion.Construir(escena);
            // The frame that presses p still reports the scene; the frame that releases it loads
            // the title.
            Assert.StartsWith(escena, Anfitrion.Cuadro("p"));
            Assert.Equal("Mine", Anfitrion.Cuadro(""));
        }
    }
}
