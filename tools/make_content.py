#!/usr/bin/env python3
"""Write the blank placeholder content for the game.

Usage: python3 tools/make_content.py OUTDIR   (e.g. src/bin/Debug/net10.0/Content)

The names come from scanning src/*.cs, so the output stays in step with the code:
  * Images/NAME.xnb   - one plain white Texture2D for every texture the code loads
  * Alphabet/andy_font_05.xnb - a SpriteFont with blank 8x16 glyphs for ' '..'~'
  * Sounds/PlaySound.xgs, Sound Bank.xsb, Wave Bank.xwb - XACT files whose cues
    play silence (music_loop loops).
Files are only rewritten when their content differs or they are missing.
"""
import glob
import os
import re
import struct
import sys

SRC = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'src')
NS = 'Microsoft.Xna.Framework.Content.'

# Planet and moon (X, Y) specs, copied from planetSpecs / moonSpecs in src/Game1.Content.cs,
# keyed by the file each texture slot loads. The texture is 2*X by 2*Y.
ORB_SPECS = {
    'planet_01': (184, 131), 'planet_02': (186, 127), 'planet_03': (152, 64),
    'planet_04': (112, 65), 'planet_05': (95, 95), 'planet_06': (89, 84),
    'planet_07': (66, 63), 'planet_08': (96, 83), 'planet_09': (67, 22),
    'black_hole': (57, 57), 'planet_10': (106, 118), 'planet_11': (61, 61),
    'planet_12': (47, 47), 'planet_13': (75, 75), 'planet_14': (86, 86),
    'planet_15': (109, 109), 'planet_16': (122, 191), 'planet_17': (109, 105),
    'planet_18': (107, 115), 'planet_19': (263, 276), 'planet_20': (190, 232),
    'planet_21': (122, 264), 'planet_22': (176, 204), 'whirlpool': (86, 86),
    'planet_23': (184, 131), 'planet_24': (89, 84), 'planet_25': (263, 276),
    'moon_01': (35, 30), 'moon_02': (29, 27), 'moon_03': (27, 27), 'moon_04': (21, 22),
    'moon_05': (39, 67), 'moon_06': (39, 41), 'moon_07': (35, 32), 'moon_08': (23, 21),
    'moon_09': (33, 33), 'moon_earth': (23, 50), 'moon_10': (24, 24), 'moon_11': (30, 31),
}
FULL_SCREEN = {'background', 'title_screen', 'winner_background', 'single_win',
               'unlock_screen_background', 'menu_paper', 'select_saucer_background',
               'select_upgrades_background'}
HUD = {'hud_new', 'hud_battery', 'hud_laser', 'hud_phase', 'hud_photon', 'hud_score'}
WEAPONS = {'weapon_phase_cannon_base', 'weapon_phase_cannon', 'weapon_laser_beam',
           'weapon_death_ray', 'weapon_death_ray_01'}


def texture_size(name):
    """Pick a width and height for a texture from its name."""
    if name in FULL_SCREEN or re.fullmatch(r'tutorial_0\d_page', name):
        return 1280, 720
    if name in ORB_SPECS:
        x, y = ORB_SPECS[name]
        return 2 * x, 2 * y
    if name.startswith(('saucer_0', 'select_saucer_', 'computer_')) or name == 'tutorial_saucer':
        return 200, 200
    if name in HUD:
        return 434, 454
    if name in WEAPONS:
        return 522, 124
    if name == 'speech_bubble' or name.startswith('speech_bubble_buy_'):
        return 400, 400
    if name.startswith(('speech_alien_', 'speech_animal_')):
        return 200, 180
    if name == 'd_circlePointer':
        return 196, 196
    if name == 'weapon_laser_beam_ammo':
        return 1, 4
    return 64, 64


def read_sources():
    text = ''
    for path in sorted(glob.glob(os.path.join(SRC, '*.cs'))):
        with open(path, encoding='utf-8-sig') as f:
            text += f.read() + '\n'
    return text


def const_int(src, name, default):
    m = re.search(r'const\s+int\s+%s\s*=\s*(\d+)\s*;' % name, src)
    return int(m.group(1)) if m else default


def texture_names(src):
    names = set(re.findall(r'Content\.Load<Texture2D>\("Images/([^"]+)"\)', src))
    # Names built in loops in Game1.Content.cs, keyed by the literal prefix in the code.
    looped = {
        'fuel_': ['fuel_%dbar' % i for i in range(7)],
        'phase_': ['phase_%d' % i for i in range(1, 7)],
        'tutorial_0': ['tutorial_0%d_page' % i for i in range(1, 5)],
        'big_fuel_': ['big_fuel_%dbar' % i for i in range(const_int(src, 'towerPlanet', 22))],
        'photon_': ['photon_%d' % i for i in range(1, 7)],
        'laser_': ['laser_%d' % i for i in range(1, 7)],
        '': [str(i) for i in range(const_int(src, 'maxNums', 61))],
    }
    for prefix in looped:
        names.update(looped[prefix])
    unknown = set(re.findall(r'Content\.Load<Texture2D>\("Images/([^"]*)"\s*\+', src)) - set(looped)
    for prefix in sorted(unknown):
        print('make_content: unmapped texture name built from "Images/%s" + ...' % prefix,
              file=sys.stderr)
    return sorted(names)


def cue_names(src):
    pattern = r'(?:GetCue|PlayCue)\("([^"]+)"\)|uniqueSound\s*=\s*"([^"]+)"'
    return sorted({a or b for a, b in re.findall(pattern, src)})


# ---- XNB ------------------------------------------------------------------

def u7(n):
    """7-bit encoded integer, as BinaryWriter.Write7BitEncodedInt."""
    out = bytearray()
    while n >= 0x80:
        out.append((n & 0x7F) | 0x80)
        n >>= 7
    out.append(n)
    return bytes(out)


def xnb(readers, payload):
    body = u7(len(readers))
    for r in readers:
        raw = r.encode('utf-8')
        body += u7(len(raw)) + raw + struct.pack('<i', 0)
    body += u7(0) + u7(1) + payload
    return b'XNBd' + bytes([5, 0]) + struct.pack('<I', 10 + len(body)) + body


def texture_payload(w, h):
    return struct.pack('<5i', 0, w, h, 1, w * h * 4) + b'\xff' * (w * h * 4)


def texture_xnb(w, h):
    return xnb([NS + 'Texture2DReader'], texture_payload(w, h))


def font_xnb():
    n = 95  # ' ' to '~'
    rects = struct.pack('<4i', 0, 0, 8, 16) * n
    payload = (u7(2) + texture_payload(8, 16)
               + u7(3) + struct.pack('<i', n) + rects
               + u7(3) + struct.pack('<i', n) + rects
               + u7(5) + struct.pack('<i', n) + bytes(range(32, 127))
               + struct.pack('<if', 16, 0.0)
               + u7(7) + struct.pack('<i', n) + struct.pack('<3f', 0, 8, 0) * n
               + b'\x00')
    readers = ['SpriteFontReader', 'Texture2DReader',
               'ListReader`1[[Microsoft.Xna.Framework.Rectangle]]', 'RectangleReader',
               'ListReader`1[[System.Char]]', 'CharReader',
               'ListReader`1[[Microsoft.Xna.Framework.Vector3]]', 'Vector3Reader']
    return xnb([NS + r for r in readers], payload)


# ---- XACT -----------------------------------------------------------------

def xgs():
    head = (b'XGSF' + struct.pack('<HHHIIB', 46, 42, 0, 0, 0, 0)
            + struct.pack('<HH', 2, 0) + struct.pack('<5H', 0, 0, 0, 0, 0)
            + struct.pack('<II', 77, 111) + struct.pack('<4I', 0, 0, 0, 0)
            + struct.pack('<II', 97, 111) + struct.pack('<3I', 111, 111, 111))
    category = struct.pack('<BHHBHBB', 0xFF, 0, 0, 0, 0, 0xB4, 0)
    return head + category * 2 + b'Default\0Music\0'


def xsb(cues):
    s = len(cues)
    names = b''.join(c.encode('ascii') + b'\0' for c in cues)
    bank_name_at = 74
    cues_at = bank_name_at + 64
    names_at = cues_at + 5 * s
    sound_at = names_at + len(names)
    cue_table, sounds = b'', b''
    for cue in cues:
        offset = sound_at + len(sounds)
        cue_table += struct.pack('<BI', 0, offset)
        if cue == 'music_loop':   # looping complex sound: one clip, one PlayWave event
            events_at = offset + 10 + 9
            sounds += struct.pack('<BHBhBHB', 0x01, 1, 0xB4, 0, 0, 0, 1)
            sounds += struct.pack('<BIHH', 0xB4, events_at, 0, 0)
            sounds += b'\x01' + struct.pack('<IHBBHBBHH', 1, 0, 0, 0, 1, 0, 255, 0, 0)
        else:
            sounds += struct.pack('<BHBhBHHB', 0, 0, 0xB4, 0, 0, 0, 0, 0)
    head = (b'SDBK' + struct.pack('<HHHIIB', 46, 43, 0, 0, 0, 0)
            + struct.pack('<HHHH', s, 0, 0, s) + struct.pack('<B', 1)
            + struct.pack('<HHH', s, len(names), 0)
            + struct.pack('<III', cues_at, 0, names_at) + struct.pack('<3I', 0, 0, 0)
            + struct.pack('<I', bank_name_at) + struct.pack('<3I', 0, 0, 0))
    assert len(head) == 74
    return head + b'Wave Bank'.ljust(64, b'\0') + cue_table + names + sounds


def xwb(entries=2, wave_len=4410):
    bank_at, entries_at = 52, 148
    data_at = entries_at + 24 * entries
    head = b'WBND' + struct.pack('<II', 46, 44) + struct.pack(
        '<10I', bank_at, 96, entries_at, 24 * entries, 0, 0, 0, 0, data_at, wave_len * entries)
    bank = (struct.pack('<II', 0, entries) + b'Wave Bank'.ljust(64, b'\0')
            + struct.pack('<IIIIQ', 24, 64, 0, 0, 0))
    table = b''.join(struct.pack('<6I', 0, 0x810AC444, i * wave_len, wave_len, 0, 0)
                     for i in range(entries))
    return head + bank + table + b'\0' * (wave_len * entries)


# ---- output -----------------------------------------------------------------

def write_if_changed(path, data):
    """Write data to path unless it already holds exactly that. Returns True if written."""
    if os.path.isfile(path) and os.path.getsize(path) == len(data):
        with open(path, 'rb') as f:
            if f.read() == data:
                return False
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'wb') as f:
        f.write(data)
    return True


def main():
    if len(sys.argv) != 2:
        sys.exit('usage: python3 tools/make_content.py OUTDIR')
    out = sys.argv[1]
    src = read_sources()
    textures = texture_names(src)
    cues = cue_names(src)
    files = {os.path.join(out, 'Alphabet', 'andy_font_05.xnb'): font_xnb(),
             os.path.join(out, 'Sounds', 'PlaySound.xgs'): xgs(),
             os.path.join(out, 'Sounds', 'Sound Bank.xsb'): xsb(cues),
             os.path.join(out, 'Sounds', 'Wave Bank.xwb'): xwb()}
    written = sum(write_if_changed(p, d) for p, d in files.items())
    for name in textures:
        path = os.path.join(out, 'Images', name + '.xnb')
        written += write_if_changed(path, texture_xnb(*texture_size(name)))
    print('make_content: %d textures, %d cues, %d files updated in %s'
          % (len(textures), len(cues), written, out))


if __name__ == '__main__':
    main()
