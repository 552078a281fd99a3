// The host: does the engine's part on the stand-in in stubs/. It builds the scenes in code and runs a
// frame per input line, whose words are the keys held and the objects that the player touches.
using System;
using System.Linq;
using UnityEngine;

public static class Anfitrion
{
    /// <summary>
    /// Seconds per frame, passed to Engine.Frame as Time.deltaTime, so tests count frames from it:
    /// 5 seconds is 5 / 0.5 = 10 frames.
    /// </summary>
    public const float Duracion = 0.5f;
    /// <summary>
    /// Name of the scene last built; Cuadro compares it with Application.loadedLevelName to notice
    /// that a script loaded another level during the frame.
    /// </summary>
    static string escena;

    public static void Main()
    {
        // Play begins at the title scene, and each later frame prints either the state line or the
        // name of a newly built scene.
        Construir("Mine");
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            Console.WriteLine(Cuadro(linea));
        }
    }

    public static string Cuadro(string linea)
    {
        // RemoveEmptyEntries makes an empty line or extra spaces give no keys and no contacts.
        // Each word is used both as a held key and as an object to touch, so a word that is not a
        // key never matches GetKey, and one that names no active collider is skipped by Tocar.
        var palabras = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Engine.Frame(Duracion, palabras, () => Array.ForEach(palabras, Tocar));
        // A level load requested during the frame is built at once, so its objects exist before
        // the next frame, and that frame's output is only the scene name.
        if (Application.loadedLevelName != escena)
        {
            Construir(Application.loadedLevelName);
            return escena;
        }
        return Estado();
    }

    // A trigger gets OnTriggerStay2D on both sides, a solid OnCollisionEnter2D, as the engine's physics.
    static void Tocar(string nombre)
    {
        // Find sees only objects active in the hierarchy, so on the title or end scene, which have
        // no Player, every touch is ignored.
        var jugador = GameObject.Find("Player")?.GetComponent<Collider2D>();
        var otro = GameObject.Find(nombre)?.GetComponent<Collider2D>();
        if (jugador == null || otro == null)
        {
            return;
        }
        // Both directions are sent so that scripts on either object receive the contact.
        foreach (var (uno, dos) in new[] { (jugador, otro), (otro, jugador) })
        {
            // The kind of message depends only on the other object's isTrigger. A trigger receives
            // the opposite collider, and a solid receives a new Collision2D that carries the
            // opposite object.
            uno.gameObject.SendMessage(otro.isTrigger ? "OnTriggerStay2D" : "OnCollisionEnter2D", otro.isTrigger ? dos : new Collision2D { gameObject = dos.gameObject });
        }
    }

    public static void Construir(string nombre)
    {
        // Old objects are dropped here at once. Clearing Input.now empties the next frame's
        // "before" keys, so a key held across the scene change counts as newly pressed, as p does
        // in SoltarPVuelveAlTitulo.
        GameObject.all.Clear();
        Input.now.Clear();
        // escena is set first so Cuadro sees no change. The object list is already empty, so
        // LoadLevel marks nothing for removal.
        Application.LoadLevel(escena = nombre);
        // Only "Mine" and "Fin" are special, and any other name, such as "pv", builds the play
        // scene.
        switch (nombre)
        {
            case "Mine":
                Objeto("Inicio").AddComponent<Inicio>();
                return;
            case "Fin":
                Objeto("Fin").AddComponent<Fin>();
                return;
        }
        var jugador = Objeto("Player");
        jugador.tag = "Player";
        jugador.AddComponent<Rigidbody2D>();
        jugador.AddComponent<Collider2D>();
        var control = jugador.AddComponent<controldor>();
        control.CuadroC = Objeto("CuadroC", activo: false);
        control.CuadroU = Objeto("CuadroU", activo: false);
        control.CuadroD = Objeto("CuadroD", activo: false);
        control.CuadroT = Objeto("CuadroT", activo: false);
        // Abue gets AbueNum + 1 entries, indexed 0 to AbueNum, sized from AbueNum's starting
        // value; the tests expect 14, so Abue0 to Abue14.
        control.Abue = Enumerable.Range(0, control.AbueNum + 1).Select(i => Objeto("Abue" + i)).ToArray();
        Objeto("camara").AddComponent<Camara>().Pj = jugador;
        // Four triggers tagged Foto share the name "foto" and stand at x 5, 10, 15 and 20, so Find
        // returns the first of them that is still active.
        for (int i = 1; i <= 4; i++)
        {
            var foto = Objeto("foto", 5 * i);
            foto.tag = "Foto";
            foto.AddComponent<Collider2D>().isTrigger = true;
        }
        var escalera = Objeto("escalera", -5);
        escalera.AddComponent<Collider2D>().isTrigger = true;
        var escaleras = escalera.AddComponent<Escaleras>();
        escaleras.EArA = Objeto("EArA");
        escaleras.EArS = Objeto("EArS");
        escaleras.EAbA = Objeto("EAbA");
        escaleras.EAbS = Objeto("EAbS");
        Objeto("anciana").AddComponent<AncianaScript>();
        // One group per AbueNum, at x = 10·i. viejito and its sprites are children of pdre, so
        // hiding pdre hides them all. The edges br11 and br1, at x − 3 and x + 3, have no parent.
        for (int i = 1; i <= control.AbueNum; i++)
        {
            var x = 10f * i;
            var pdre = Objeto("pdre", x);
            var viejito = Objeto("viejito", x, pdre);
            viejito.AddComponent<Rigidbody2D>();
            viejito.AddComponent<Collider2D>();
            var lokit = viejito.AddComponent<lokit>();
            lokit.pdre = pdre;
            lokit.deri = Objeto("deri", x, viejito);
            lokit.izk = Objeto("izk", x, viejito);
            lokit.resp = Objeto("resp", x, viejito);
            lokit.br11 = Objeto("br11", x - 3);
            lokit.br1 = Objeto("br1", x + 3);
            lokit.dilog = Objeto("dialogo", activo: false);
            lokit.dilog.AddComponent<dilogos>();
        }
    }

    static GameObject Objeto(string nombre, float x = 0, GameObject padre = null, bool activo = true)
    {
        var objeto = new GameObject(nombre);
        // An inactive object is invisible to Find until it is activated.
        objeto.SetActive(activo);
        objeto.transform.position = new Vector3(x, 0, 0);
        objeto.transform.parent = padre?.transform;
        return objeto;
    }

    static string Estado()
    {
        var jugador = GameObject.Find("Player");
        // Scenes without a Player report only their name.
        if (jugador == null)
        {
            return escena;
        }
        var control = jugador.GetComponent<controldor>();
        var escaleras = GameObject.Find("escalera").GetComponent<Escaleras>();
        // This is the first active viejito; the line shows "-" once none is left.
        var lokit = GameObject.Find("viejito")?.GetComponent<lokit>();
        return $"pv | jugador {Lugar(jugador)} {(jugador.transform.localScale.x < 0 ? "izquierda" : "derecha")} | camara {Lugar(GameObject.Find("camara"))}"
            + $" | CFotos {control.CFotos} {Activos(control.CuadroC, control.CuadroU, control.CuadroD, control.CuadroT)}"
            + $" | AbueNum {control.AbueNum} Abue {control.Abue.Count(a => a.activeSelf)} | escalera {Activos(escaleras.EArA, escaleras.EArS, escaleras.EAbA, escaleras.EAbS)}"
            + $" | viejito {(lokit == null ? "-" : Lugar(lokit.gameObject) + " " + Activos(lokit.deri, lokit.izk, lokit.resp))}"
            + " | dialogo " + (GameObject.Find("dialogo") == null ? "no" : "si");
    }

    /// <summary>
    /// The invariant culture keeps a dot as the decimal separator. x and y get at most two decimals
    /// and drop trailing zeros, so 2.5 prints "2.5" and 5 prints "5".
    /// </summary>
    static string Lugar(GameObject objeto) => FormattableString.Invariant($"{objeto.transform.position.x:0.##} {objeto.transform.position.y:0.##} {objeto.transform.position.z}");

    /// <summary>
    /// Names of objects active in the hierarchy, joined by commas; an empty string if none is
    /// active.
    /// </summary>
    static string Activos(params GameObject[] objetos) => string.Join(",", objetos.Where(o => o.activeInHierarchy).Select(o => o.name));
}
